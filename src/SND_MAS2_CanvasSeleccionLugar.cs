/*
 * Plays map-panel transitions on this object's Animator, chosen by the static current level in
 * SND_MAS2_GameManager. SetearTriggerNivelActual fires a separate hide trigger for each of the
 * three levels, while MostrarSeleccionLugarAlQueIr fires the same reset trigger for any of them;
 * any other level value, such as the unset one, only logs an error and fires nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SND_MAS2_CanvasSeleccionLugar : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Both public methods use this reference, so they need this object's Start to have run
        // first.
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetearTriggerNivelActual()
    {
        switch (SND_MAS2_GameManager.nivelActual)
        {
            case SND_MAS2_GameManager.Niveles.Nivel1:
                anim.SetTrigger("esconderMapaNivel1");
                break;

            case SND_MAS2_GameManager.Niveles.Nivel2:
                anim.SetTrigger("esconderMapaNivel2");
                break;

            case SND_MAS2_GameManager.Niveles.Nivel3:
                anim.SetTrigger("esconderMapaNivel3");
                break;

            default:
                Debug.LogError("ERROR AL SETEAR EL TRIGGER");
                break;



        }
    }

    public void MostrarSeleccionLugarAlQueIr()
    {
        switch (SND_MAS2_GameManager.nivelActual)
        {
            case SND_MAS2_GameManager.Niveles.Nivel1:
                anim.SetTrigger("reset");
                break;

            case SND_MAS2_GameManager.Niveles.Nivel2:
                anim.SetTrigger("reset");
                break;

            case SND_MAS2_GameManager.Niveles.Nivel3:
                anim.SetTrigger("reset");
                break;

            default:
                Debug.LogError("ERROR AL SETEAR EL TRIGGER");
                break;



        }
    }

    void ResetearCanvasBotones()
    {

    }
}
