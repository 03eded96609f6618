/*
 * Runs a talking character's dialogue in two sequences, an intro and an explanation, each with its
 * own step counter. Each step stops any typing in progress, runs the case for the current counter
 * and then increments it. Most cases start a coroutine that types a fixed string into a Text,
 * pausing after each space and each '#', which is written as a line break. The intro starts by
 * itself 3.5 s after Start, and its fifth step hides the dialogue and has
 * SND_MAS1_ControllerMainMenu on the same object show the loading canvas. The explanation moves
 * between two Text objects and two images, and its eighth step hides everything and rewinds. Awake
 * finds every scene object by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SND_MAS1_EscribirTextoAnimacion : MonoBehaviour
{

    SND_MAS1_ControllerMainMenu controllerMainMenuInstance;
    Text textoAnimacion;
    Animator animMonoParlante;
    private GameObject canvasAnimacionContexto, monoParlante, image_tarro_1, image_tarro_2;
    Text textoAnimacionSistematizacionBolitas;
    GameObject btn_siguienteParteAnimContexto;
    GameObject btn_siguienteParteAnimSistematizacion;

    /// <summary>
    /// Each step sets this to false just before checking it, so "hablar" fires on every step. The
    /// typing coroutines clear it again when they finish.
    /// </summary>
    bool hablando = false;

    /// <summary>
    /// Next intro step, starting at 1. Steps 1 to 4 type a line and step 5 closes the intro. The
    /// counter keeps rising after that, so later calls reach the default case and log an error.
    /// </summary>
    int textoActualAnimContexto = 1;
    /// <summary>
    /// Next explanation step. Step 8 sets it to 0, and the increment at the end of that call brings
    /// it back to 1 for a replay.
    /// </summary>
    int textoActualAnimSistematizacion = 1;
    /// <summary>
    /// A '#' in these strings becomes a line break, and the typing coroutine also pauses on it.
    /// </summary>
    private string textoAnimacionContexto1 = "¡Hola amigas y amigos!#Soy Doroteo y vivo en la selva...",
        textoAnimacionContexto2 = "Mi comida favorita son los plátanos, pero también me gusta comer otras frutas...",
        textoAnimacionContexto3 = "Mmmm creo que me dio hambre... #Voy a recoger algunas frutas para comer.",
        textoAnimacionContexto4 = "Acompáñame a la selva y di cuántas frutas crees que logro esconder.";
    private string textoAnimacionSistematizacion1 = "¿Cómo supiste cuánta fruta escondía?",
        textoAnimacionSistematizacion2 = "Como no alcanzabas a contar y no era necesario saber la cantidad exacta...",
        textoAnimacionSistematizacion3 = "¡Estimaste!",
        textoAnimacionSistematizacion4 = "La estimación es un proceso mental que te permite encontrar una cantidad cercana o aproximada a partir de la observación de un referente.",
        textoAnimacionSistematizacion5 = "El referente puede estar dado, como los grupos de frutas.",
        textoAnimacionSistematizacion6 = "O puedes elegir el que más te convenga.\nEn este caso, elegiré que mi referente sean 10 bolitas.",
        textoAnimacionSistematizacion7 = "¿Cuál referente elegirías tú?, ¿por qué?";
    private List<char> caractesDeLinea = new List<char>();
    private List<string> textoAnimacionContexto = new List<string> { "", "" };
    private List<string> textoAnimacionSistematizacion = new List<string> { "", "" };
    void Awake()
    {
        controllerMainMenuInstance = GetComponent<SND_MAS1_ControllerMainMenu>();
        // GameObject.Find only returns active objects, so every name used here must match an
        // active object when Awake runs. A name that finds nothing throws at the following
        // GetComponent or SetActive call.
        textoAnimacion = GameObject.Find("txt_dialogoMono").GetComponent<Text>();
        animMonoParlante = GameObject.Find("mono_parlante_animaciones").GetComponent<Animator>();
        canvasAnimacionContexto = GameObject.Find("Canvas_Animacion_Contexto");
        image_tarro_1 = GameObject.Find("Image_tarro_1");
        image_tarro_2 = GameObject.Find("Image_tarro_2");
        textoAnimacionSistematizacionBolitas = GameObject.Find("txt_dialogoMono_bolitas").GetComponent<Text>();
        image_tarro_1.SetActive(false);
        image_tarro_2.SetActive(false);
        textoAnimacionSistematizacionBolitas.gameObject.SetActive(false);
        btn_siguienteParteAnimContexto = GameObject.Find("btn_siguienteParteAnimacionContexto");
        btn_siguienteParteAnimSistematizacion = GameObject.Find("btn_siguienteParteAnimSistematizacion");
        // Hidden until SetearAnimacionSistematizacion shows it; the intro's button is left as it
        // is.
        btn_siguienteParteAnimSistematizacion.SetActive(false);
        monoParlante = animMonoParlante.gameObject;
    }
    void Start()
    {
        // Invoke resolves the method by its name at run time, so this string must match
        // AnimacionContexto exactly.
        Invoke("AnimacionContexto", 3.5f);
    }

    void Update()
    {

    }

    public void ActivarAnimacionContexto()
    {
        AnimacionContexto();
    }

    void AnimacionContexto()
    {

        hablando = false;

        // Cuts off a line that is still being typed, so a quick click starts the next line from an
        // empty Text. It also cancels every other coroutine started by this component.
        StopAllCoroutines();

        switch (textoActualAnimContexto)
        {
            case 1:
                EscribirTextoSegunArreglo(textoAnimacionContexto1, .35f);
                break;
            case 2:
                EscribirTextoSegunArreglo(textoAnimacionContexto2, .35f);
                break;
            case 3:
                EscribirTextoSegunArreglo(textoAnimacionContexto3, .35f);
                break;
            case 4:

                EscribirTextoSegunArreglo(textoAnimacionContexto4, .35f);
                break;
            // Closes the intro and has the menu controller show its loading canvas for 2.5
            // seconds.
            case 5:
                canvasAnimacionContexto.SetActive(false);
                monoParlante.SetActive(false);
                btn_siguienteParteAnimContexto.SetActive(false);
                controllerMainMenuInstance.ApagarCanvasCarga(2.5f);
                break;
            default:
                Debug.LogError("ERROR AL ESCRIBIR LOS TEXTOS DE ANIMACION");
                break;
        }

        if (!hablando)
        {
            hablando = true;
            animMonoParlante.SetTrigger("hablar");
        }
        // Incremented after the switch, so each call runs the case for the value it found: the
        // first call runs case 1 and leaves 2.
        textoActualAnimContexto++;
    }

    public void SetearAnimacionSistematizacion()
    {
        canvasAnimacionContexto.SetActive(true);
        monoParlante.SetActive(true);
        btn_siguienteParteAnimSistematizacion.SetActive(true);
        // Runs the first explanation step 0.4 s after the canvas and character are reactivated.
        Invoke("ActivarAnimacionSistematizacion", .4f);
    }

    public void ActivarAnimacionSistematizacion()
    {

        AnimacionSistematizacion();
    }

    void AnimacionSistematizacion()
    {

        hablando = false;

        StopAllCoroutines();

        switch (textoActualAnimSistematizacion)
        {
            // Resets the layout to the main Text with both images off, so a replay after step 8
            // starts from the same state as the first run.
            case 1:

                canvasAnimacionContexto.SetActive(true);
                textoAnimacionSistematizacionBolitas.gameObject.SetActive(false);
                textoAnimacion.gameObject.SetActive(true);
                image_tarro_2.SetActive(false);
                image_tarro_1.SetActive(false);
                textoAnimacion.text = "";
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion1, .35f);
                break;
            case 2:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion2, .35f);
                break;
            case 3:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion3, .35f);
                break;
            case 4:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion4, .35f);
                break;
            case 5:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion5, .35f);
                break;
            // From here the lines go to the second Text object with an image beside it, typed by
            // EscribirSiguienteChar2.
            case 6:
                textoAnimacionSistematizacionBolitas.gameObject.SetActive(true);
                textoAnimacion.gameObject.SetActive(false);
                image_tarro_2.SetActive(true);
                EscribirTexto2SegunArreglo(textoAnimacionSistematizacion6, .35f);
                break;
            case 7:
                EscribirTexto2SegunArreglo(textoAnimacionSistematizacion7, .35f);
                image_tarro_2.SetActive(false);
                image_tarro_1.SetActive(true);
                break;
            case 8:
                canvasAnimacionContexto.SetActive(false);
                monoParlante.SetActive(false);
                // Set to 0 so the increment below makes it 1, which restarts the sequence on the
                // next call.
                textoActualAnimSistematizacion = 0;
                break;
            case 9:
                break;
            default:
                Debug.LogError("ERROR AL ESCRIBIR LOS TEXTOS DE ANIMACION");
                break;
        }

        if (!hablando)
        {
            hablando = true;
            animMonoParlante.SetTrigger("hablar");
        }
        textoActualAnimSistematizacion++;
    }

    void EscribirTexto2SegunArreglo(string texto, float time)
    {

        StartCoroutine(EscribirSiguienteChar2(texto, time));

    }

    void EscribirTextoSegunArreglo(string texto, float time)
    {

        StartCoroutine(EscribirSiguienteChar(texto, time));

    }

    /// <summary>
    /// Builds the line from empty, one character at a time, and writes it to the Text after each
    /// character. It waits timeToWrite after every space and every '#', so words appear in bursts.
    /// With 0.35 s, "¡Hola amigas y amigos!" shows in four bursts separated by three pauses, and
    /// the '#' after it adds one more pause before the next line.
    /// </summary>
    IEnumerator EscribirSiguienteChar(string texto, float timeToWrite)
    {

        string mensaje = texto;
        char[] charArr = mensaje.ToCharArray();

        textoAnimacion.text = "";

        string textoFinal = textoAnimacion.text;

        for (int i = 0; i < charArr.Length; i++)
        {
            if (charArr[i] == '#')
            {
                textoFinal += "\n";
                yield return new WaitForSeconds(timeToWrite);
            }
            else
            {
                textoFinal += charArr[i].ToString();
                if (charArr[i] == ' ')
                {
                    yield return new WaitForSeconds(timeToWrite);
                }
            }
            textoAnimacion.text = textoFinal;
        }

        Debug.Log("FIN ESCRIBIR TEXTO 1");
        // Reached only when the whole line has been typed; a line cut off by StopAllCoroutines
        // never fires "esperar" or clears hablando.
        animMonoParlante.SetTrigger("esperar");
        hablando = false;

    }

    IEnumerator EscribirSiguienteChar2(string texto, float timeToWrite)
    {

        // Clears the main Text only while the intro counter is at most 8. The second Text is
        // cleared below in every case.
        if (textoActualAnimContexto <= 8)
        {
            textoAnimacion.text = "";
        }

        string mensaje = texto;
        char[] charArr = mensaje.ToCharArray();

        textoAnimacionSistematizacionBolitas.text = "";

        string textoFinal = textoAnimacionSistematizacionBolitas.text;

        for (int i = 0; i < charArr.Length; i++)
        {
            if (charArr[i] == '#')
            {
                textoFinal += "\n";
                yield return new WaitForSeconds(timeToWrite);
            }
            else
            {
                textoFinal += charArr[i].ToString();
                if (charArr[i] == ' ')
                {
                    yield return new WaitForSeconds(timeToWrite);
                }
            }
            textoAnimacionSistematizacionBolitas.text = textoFinal;
        }

        Debug.Log("FIN ESCRIBIR TEXTO 2");
        animMonoParlante.SetTrigger("esperar");
        hablando = false;

    }

}
