/*
 * Drives the text panels in two modes. Before BtnSiguiente is called, it steps over panels 0 to 3
 * and closes the canvas when moving past section 3. After BtnSiguiente, it only toggles between
 * panels 4 and 5, with parteActualPantallaSiguiente tracking which one is shown. BtnSiguiente also
 * resets the MEDIA_MAS5_Nivel1Manager on the same object through NuevaSecuencia. Backgrounds and
 * the class-management icon are updated at the end of each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS5_Nivel2_Animacion : MonoBehaviour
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

    // PARA PROYECTO 2

    private bool gestionDeClaseDespuesDeRecursoActivado = false;
    /// <summary>
    /// 0 while panel 4 is shown and 1 while panel 5 is shown. Read only once
    /// gestionDeClaseDespuesDeRecursoActivado is true.
    /// </summary>
    int parteActualPantallaSiguiente = 0;

    public int seccionActualAnimacion = 0;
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
            if (!gestionDeClaseDespuesDeRecursoActivado)
            {
                if (seccionActualAnimacion < ultimaSeccionAnimacion)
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
                }
            }
            else if(parteActualPantallaSiguiente == 0)
            {
                textosObjetos[5].SetActive(true);
                textosObjetos[4].SetActive(false);
                parteActualPantallaSiguiente++;
                btnRetroceder.interactable = true;
                btnAdelantar.interactable = false;
            }
        }
        else
        {
            if (!gestionDeClaseDespuesDeRecursoActivado)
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
                }
            }
            else if (parteActualPantallaSiguiente == 1)
            {
                textosObjetos[5].SetActive(false);
                textosObjetos[4].SetActive(true);
                parteActualPantallaSiguiente--;
                btnRetroceder.interactable = false;
                btnAdelantar.interactable = true;
            }
        }

        // Section 2 uses background 1 and every other section uses background 0. In the second
        // mode the section no longer changes, so this follows the section the first mode ended on.
        if (seccionActualAnimacion > 1 && seccionActualAnimacion < 3)
        {
            fondosAnimacion[0].SetActive(false);
            fondosAnimacion[1].SetActive(true);
        }

        if (seccionActualAnimacion <= 1 || seccionActualAnimacion > 2)
        {
            fondosAnimacion[1].SetActive(false);
            fondosAnimacion[0].SetActive(true);
        }

        // The icon shows on section 0 and on every step of the second mode.
        if (seccionActualAnimacion == 0 || gestionDeClaseDespuesDeRecursoActivado)
        {
            iconoGestionDeClase.SetActive(true);
        }
        else
        {
            iconoGestionDeClase.SetActive(false);

        }
    }

    public void BtnSiguiente()
    {
        gestionDeClaseDespuesDeRecursoActivado = true;

        // GetComponent requires a MEDIA_MAS5_Nivel1Manager on this same object. Its chips and
        // counters are cleared before the panels reappear.
        GetComponent<MEDIA_MAS5_Nivel1Manager>().NuevaSecuencia();

        canvasAnimacion.SetActive(true);

        foreach (GameObject fondoActivoCambiarAActivo in fondosAnimacion)
        {
            if (fondoActivoCambiarAActivo.activeInHierarchy)
            {
                fondoActivoCambiarAActivo.SetActive(false);
            }
        }
        fondosAnimacion[0].SetActive(true);

        foreach (GameObject fondoActivoYMuestraElUtlimo in textosObjetos)
        {
            if (fondoActivoYMuestraElUtlimo.activeInHierarchy)
            {
                fondoActivoYMuestraElUtlimo.SetActive(false);
            }
        }
        textosObjetos[4].SetActive(true);
        btnAdelantar.gameObject.SetActive(true);
        btnRetroceder.gameObject.SetActive(true);
        // Panel 4 opens the second mode, so back starts disabled. Forward keeps whatever
        // interactable state it had.
        btnRetroceder.interactable = false;
        iconoGestionDeClase.SetActive(true);

    }
}
