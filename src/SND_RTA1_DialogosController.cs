/*
 * Types dialogue lines into a TextMeshPro field one character at a time while driving the mouth
 * animation. Start opens the line at dialogoActual. After that, each left click either skips the
 * rest of the typing when hablando is true, or advances to the next line. Skipping sets terminar,
 * which makes the typing coroutine print the whole line at once. The flags hablando and terminar
 * carry state between Update and the coroutine, and a click after the last line shows Boton.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;

public class SND_RTA1_DialogosController : MonoBehaviour
{

    /// <summary>
    /// A '#' inside an entry stands for a line break.
    /// </summary>
    public List<string> dialogos = new List<string>();
    public TextMeshProUGUI Texto;
    public GameObject Boca;
    public GameObject Boton;
    /// <summary>
    /// Delay before each character: a 25-character line takes about 4 s, plus the 0.25 s lead-in.
    /// </summary>
    public float tiempoLetras = 0.16f;
    public float tiempoPalabras = 0.28f;
    public Canvas canvasDialogo;
    public int actual;
    /// <summary>
    /// Its Inspector value picks the first line shown, and Update increments it before each new
    /// line.
    /// </summary>
    public int dialogoActual;
    public bool hablando;
    public bool terminar;

    void Start()
    {
        Texto.text = "";
        // The flag is set first because hablar does nothing while it is false.
        Boca.GetComponent<SND_RTA1_BocaController>().hablando = true;
        Boca.GetComponent<SND_RTA1_BocaController>().hablar();
        setearDialogo(dialogoActual);
        Boton.SetActive(false);

    }

    public void setearDialogo(int numDialogo)
    {
        hablando = false;
        terminar = false;
        StartCoroutine(EscribirSiguienteChar(dialogos[numDialogo]));
    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (hablando)
            {
                hablando = false;
                terminar = true;
                Boca.GetComponent<SND_RTA1_BocaController>().hablando = false;
            }
            else
            {
                dialogoActual++;
                Debug.Log(dialogos.Count);
                if (dialogoActual < dialogos.Count)
                {
                    StartCoroutine(EscribirSiguienteChar(dialogos[dialogoActual]));
                    Boca.GetComponent<SND_RTA1_BocaController>().hablando = true;
                    Boca.GetComponent<SND_RTA1_BocaController>().hablar();
                }
                else
                {
                    Debug.Log("Dialogo terminado");
                    Boton.SetActive(true);
                }
            }
        }
    }

    IEnumerator EscribirSiguienteChar(string texto)
    {
        Texto.text = "";
        // The line counts as being spoken from here, so a click during the 0.25 s delay skips it
        // instead of starting the next one; a skip left from the last line is dropped.
        hablando = true;
        terminar = false;
        yield return new WaitForSeconds(0.25f);


        char[] charArr = texto.ToCharArray();
        string textoFinal = Texto.text;
        for (int i = 0; i < charArr.Length; i++)
        {
            // terminar is checked before each character's wait, so a skip shows at most one
            // tiempoLetras later.
            if (!terminar)
            {
                yield return new WaitForSeconds(tiempoLetras);
                // '#' becomes a line break, as on the skip path.
                textoFinal += charArr[i] == '#' ? '\n' : charArr[i];
                Texto.text = textoFinal;
            }
            else
            {
                // Clearing terminar here keeps the skip from reaching the next line.
                Texto.text = texto.Replace("#", "\n");
                terminar = false;
                Boca.GetComponent<SND_RTA1_BocaController>().hablando = false;
                Boca.GetComponent<SND_RTA1_BocaController>().callar();
                break;
            }
        }
        Debug.Log("FIN ESCRIBIR TEXTO 1");
        // Runs on both the normal path and the skip path, so the mouth closes and the next click
        // advances.
        hablando = false;
        Boca.GetComponent<SND_RTA1_BocaController>().hablando = false;
        Boca.GetComponent<SND_RTA1_BocaController>().callar();
    }


    /// <summary>
    /// Same typing loop, with an extra tiempoPalabras pause after each space or '#'.
    /// </summary>
    IEnumerator EscribirSiguienteCharPorPalabra(string texto)
    {
        Texto.text = "";
        yield return new WaitForSeconds(0.25f);


        char[] charArr = texto.ToCharArray();
        string textoFinal = Texto.text;
        hablando = true;
        for (int i = 0; i < charArr.Length; i++)
        {
            // El caracter # simboliza el salto de linea
            if (!terminar)
            {
                yield return new WaitForSeconds(tiempoLetras);
                if (charArr[i] == '#')
                {
                    textoFinal += "\n";
                    yield return new WaitForSeconds(tiempoPalabras);

                }
                else
                {
                    textoFinal += charArr[i];
                    if (charArr[i] == ' ')
                    {
                        yield return new WaitForSeconds(tiempoPalabras);
                    }
                }
                Texto.text = textoFinal;
            }
            else
            {
                Texto.text = texto.Replace("#", "\n");
                terminar = false;
                Boca.GetComponent<SND_RTA1_BocaController>().hablando = false;
                Boca.GetComponent<SND_RTA1_BocaController>().callar();
                break;
            }
        }
        Debug.Log("FIN ESCRIBIR TEXTO 1");
        hablando = false;
        Boca.GetComponent<SND_RTA1_BocaController>().hablando = false;
        Boca.GetComponent<SND_RTA1_BocaController>().callar();

    }

    public void deactivate()
    {
        canvasDialogo.gameObject.SetActive(false);
    }
}
