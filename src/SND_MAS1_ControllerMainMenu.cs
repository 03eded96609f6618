/*
 * Runs the main menu's loading overlay and instruction panel. Start shows the loading canvas for
 * three seconds and then hides it through a coroutine, and ApagarCanvasCarga stays public so other
 * scripts can show it again for any time. BtnSetearInstruccion takes a number from 1 to 4, fills
 * the text, activates the panel and fires its "mostrar" trigger. EsconderInstruccion fires
 * "esconder" and switches the panel off half a second later. While enabled, the object also
 * listens on the static ApagarPanelInstrucciones event, which hides the panel at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SND_MAS1_ControllerMainMenu : MonoBehaviour
{
    [SerializeField] private GameObject canvasCarga;
    [SerializeField] private GameObject panelInstrucciones;
    [SerializeField] private Button[] botonesInformacion;
    [SerializeField] private Text textosInformacion;

    [SerializeField] Animator animImagenInstruccion;

    private void OnEnable()
    {
        ApagarPanelInstrucciones += ApagarPanelGameObject;
    }
    private void OnDisable()
    {
        ApagarPanelInstrucciones -= ApagarPanelGameObject;
    }

    void Start()
    {
        ApagarCanvasCarga(3);
    }

    void Update()
    {
    }



    public void BtnSetearInstruccion(int instruccionNumero)
    {
        SetearInstruccion(instruccionNumero);
    }

    void SetearInstruccion(int instruccion)
    {


        // Numbers outside 1 to 4 log an error but still show the panel with whatever text it
        // already held.
        switch (instruccion)
        {
            case 1:
                textosInformacion.text = "En este nivel el referente de estimación será un grupo de 10 elementos y se debe seleccionar entre dos respuestas: “hay más” o “hay menos”.";
                break;
            case 2:
                textosInformacion.text = "En este nivel el referente de estimación es variable entre grupos de 2, 5 o 10 elementos y se debe seleccionar entre dos respuestas con distintos intervalos numéricos.";
                break;
            case 3:
                textosInformacion.text = "Animación en la que se sistematizan los conocimientos matemáticos asociados al juego.";
                break;
            case 4:
                textosInformacion.text = "En este nivel el referente de estimación es variable entre grupos de 2, 5 o 10 elementos y  primero, se debe seleccionar entre dos respuestas con distintos intervalos numéricos y luego escribir la cantidad estimada.";
                break;
            default:
                Debug.LogError("ERROR SETEANDO LAS INSTRUCCIONES");
                break;
        }

        MostrarInstruccion();

    }

    void MostrarInstruccion()
    {
        panelInstrucciones.SetActive(true);
        animImagenInstruccion.SetTrigger("mostrar");
    }

    /// <summary>
    /// Plays the hide animation, then turns the panel object off once it has run.
    /// </summary>
    public void EsconderInstruccion()
    {
        animImagenInstruccion.SetTrigger("esconder");
        StartCoroutine(ApagarPanel());
    }

    void ApagarPanelGameObject()
    {
        panelInstrucciones.SetActive(false);
    }

    IEnumerator ApagarPanel()
    {
        yield return new WaitForSeconds(.5f);
        panelInstrucciones.SetActive(false);
    }

    public void ApagarCanvasCarga(float time)
    {
        StartCoroutine(ApagarCanvasCargaCorrutina(time));
    }


    IEnumerator ApagarCanvasCargaCorrutina(float time)
    {
        // Activated first, so a call made while the canvas is hidden still shows it for the full
        // time. Overlapping calls each run their own coroutine, so the first one to finish hides
        // the canvas.
        canvasCarga.SetActive(true);
        yield return new WaitForSeconds(time);
        canvasCarga.SetActive(false);
    }

    public delegate void Instrucciones();
    /// <summary>
    /// Static and shared by all instances. Each enabled instance subscribes in OnEnable and removes
    /// itself in OnDisable, so a disabled or destroyed menu is no longer called.
    /// </summary>
    public static event Instrucciones ApagarPanelInstrucciones;

}
