using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An answer box the player clicks. Clicks are ignored while eligiendoCamino is true.
/// </summary>
public class MEDIA_MAS4_RecuadroCamino : MonoBehaviour
{
    MEDIA_MAS4_Nivel1_parte2_GameController controller;
    public int indexRecuadro;
    public Sprite spriteRecuadroSeleccionado;
    public static bool eligiendoCamino = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Init());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // controller is only assigned 0.4 s after Start, so a click before that time is ignored.
        if (!eligiendoCamino && controller != null)
        {
            MEDIA_MAS4_Nivel1_parte2_GameController.RectanguloRespuestaSeleccionado(indexRecuadro);
            controller.ApagarSpriteRecuadroSelccionado();
            CambiarSpriteASeleccionado();
        }
    }

    public void CambiarSpriteASeleccionado()
    {
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = spriteRecuadroSeleccionado;
    }

    IEnumerator Init()
    {
        // The delay lets the controller object exist before Find is called.
        yield return new WaitForSeconds(0.4f);

        controller = GameObject.Find("MEDIA_MAS4_Nivel1_parte2_GameController").GetComponent<MEDIA_MAS4_Nivel1_parte2_GameController>();
    }
}
