/*
 * Steps through an intro of text panels with forward and back buttons. It switches between two
 * backgrounds and shows a class-management icon depending on the section. Moving forward from
 * section 3 closes the animation canvas. BtnSiguiente reopens the canvas in a fixed final state:
 * both buttons hidden, background 1 and panel 4 shown, and the icon on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS5_Nivel1_Animacion : MonoBehaviour
{
    [SerializeField]
    private GameObject[] fondosAnimacion = new GameObject[2];
    [SerializeField]
    private GameObject[] textosObjetos = new GameObject[5];

    [SerializeField]
    private GameObject canvasAnimacion;

    [SerializeField]
    private Button btnAdelantar;
    [SerializeField]
    private Button btnRetroceder;
    [SerializeField]
    private GameObject iconoGestionDeClase;

    public int seccionActualAnimacion = 0;
    /// <summary>
    /// Sections 0 to 3 show panels. Stepping onto 4 hides canvasAnimacion instead.
    /// </summary>
    const int ultimaSeccionAnimacion = 4;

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
            if(seccionActualAnimacion < ultimaSeccionAnimacion)
            {
                btnRetroceder.interactable = true;
                seccionActualAnimacion++;
                if (seccionActualAnimacion >= ultimaSeccionAnimacion)
                {
                    canvasAnimacion.SetActive(false);
                    return;
                }
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion - 1].SetActive(false);

                // Sections 2 and 3 use the second background. The back branch below switches to
                // the first background again on returning to section 1 or 0.
                if(seccionActualAnimacion > 1)
                {
                    fondosAnimacion[0].SetActive(false);
                    fondosAnimacion[1].SetActive(true);
                }
            }
        }
        else
        {
            if (seccionActualAnimacion > 0)
            {
                btnAdelantar.interactable = true;
                seccionActualAnimacion--;
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion + 1].SetActive(false);
                if (seccionActualAnimacion <= 0)
                {
                    btnRetroceder.interactable = false;
                }

                if(seccionActualAnimacion <= 1)
                {
                    fondosAnimacion[1].SetActive(false);
                    fondosAnimacion[0].SetActive(true);

                }
            }
        }

        // Runs after either direction and shows the icon only on section 2. When a forward step
        // closes the canvas, the return above skips this.
        if (seccionActualAnimacion == 2)
        {
            iconoGestionDeClase.SetActive(true);
        }
        else
        {
            iconoGestionDeClase.SetActive(false);

        }
    }

    /// <summary>
    /// seccionActualAnimacion is left unchanged, so the stepper resumes from wherever it was.
    /// </summary>
    public void BtnSiguiente()
    {
        canvasAnimacion.SetActive(true);
        btnAdelantar.gameObject.SetActive(false);
        btnRetroceder.gameObject.SetActive(false);

        foreach (GameObject fondoActivoCambiarAActivo in fondosAnimacion)
        {
            if (fondoActivoCambiarAActivo.activeInHierarchy)
            {
                fondoActivoCambiarAActivo.SetActive(false);
            }
        }
        fondosAnimacion[1].SetActive(true);

        foreach (GameObject fondoActivoYMuestraElUtlimo in textosObjetos)
        {
            if (fondoActivoYMuestraElUtlimo.activeInHierarchy)
            {
                fondoActivoYMuestraElUtlimo.SetActive(false);
            }
        }
        textosObjetos[4].SetActive(true);
        iconoGestionDeClase.SetActive(true);

    }
}
