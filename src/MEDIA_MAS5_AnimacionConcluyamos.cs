/*
 * Steps through a closing sequence of text panels with forward and back buttons, showing one entry
 * of textosObjetos at a time. Moving forward past the last panel loads the scene
 * MEDIA_MAS5_MainMenu. BtnSiguiente instead opens the canvas, hides both buttons and leaves only
 * panel 4 visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS5_AnimacionConcluyamos : MonoBehaviour
{
    [SerializeField]
    private GameObject managerEscenas;
    [SerializeField]
    private GameObject canvasAnimacion;

    [SerializeField]
    private GameObject[] fondosAnimacion = new GameObject[2];
    [SerializeField]
    private GameObject[] textosObjetos = new GameObject[5];

    [SerializeField]
    private Button btnAdelantar;
    [SerializeField]
    private Button btnRetroceder;

    public int seccionActualAnimacion = 0;
    /// <summary>
    /// Only panels 0 to 4 are shown by stepping. Stepping forward onto section 5 changes scene
    /// instead.
    /// </summary>
    const int ultimaSeccionAnimacion = 5;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SiguienteAnteriorImagenAnimacion(bool siguiente)
    {
        if (siguiente)
        {
            if (seccionActualAnimacion < ultimaSeccionAnimacion)
            {
                btnRetroceder.interactable = true;
                seccionActualAnimacion++;
                // Checked right after the increment. Going from 4 to 5 loads the main menu and
                // returns before any panel is toggled.
                if(seccionActualAnimacion >= ultimaSeccionAnimacion)
                {
                    managerEscenas.GetComponent<ChangeScene>().changeSceneString("MEDIA_MAS5_MainMenu");
                    return;
                }
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion - 1].SetActive(false);
            }
        }
        else
        {
            if(seccionActualAnimacion > 0)
            {
                btnAdelantar.interactable = true;
                seccionActualAnimacion--;
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion + 1].SetActive(false);

                // The back button is disabled on reaching section 0 and enabled again by the next
                // forward step.
                if(seccionActualAnimacion <= 0)
                {
                    btnRetroceder.interactable = false;
                }
            }
        }
    }

    public void BtnSiguiente()
    {
        canvasAnimacion.SetActive(true);
        btnAdelantar.gameObject.SetActive(false);
        btnRetroceder.gameObject.SetActive(false);

        // Hides every active panel so panel 4 is the only one left. seccionActualAnimacion is not
        // changed here.
        foreach (GameObject fondoActivoYMuestraElUtlimo in textosObjetos)
        {
            if (fondoActivoYMuestraElUtlimo.activeInHierarchy)
            {
                fondoActivoYMuestraElUtlimo.SetActive(false);
            }
        }
        textosObjetos[4].SetActive(true);
    }
}
