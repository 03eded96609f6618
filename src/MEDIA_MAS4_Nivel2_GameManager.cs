/*
 * Checks a fraction exercise: nine answer slots must each hold a fraction equal to 1/2, and one
 * extra field must hold 1. Input handlers receive the field's GameObject and parse its text into
 * fraccionesRespuesta or ultimaFraccionRespuestaFinal. Validar then tests all stored values and
 * plays a success or retry animation. On success it opens the final animation canvas, and after
 * either result it blocks further checks for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Mutable integer pair for one answer slot. It is 0/0 until set, and a half becomes -1 when its
/// field is left empty.
/// </summary>
public class fraccion
{
    public int numerador;
    public int denominador;
}
public class MEDIA_MAS4_Nivel2_GameManager : MonoBehaviour
{
    private bool puedoResponder = true;
    public int numeradorPlaceHolder = 1;
    public int denominadorPlaceHolder = 2;
    /// <summary>
    /// Nine slots, indexed as IndexFraccion maps field names. The 0/0 defaults fail the 1/2 check,
    /// so every slot must be filled before Validar can succeed.
    /// </summary>
    public fraccion[] fraccionesRespuesta =
    {
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
        new fraccion {  numerador = 0, denominador = 0},
    };
    


    [SerializeField]
    private GameObject canvasAnimFinal;
    [SerializeField]
    private GameObject canvasCarga;
    [SerializeField]
    private Animator anim;

    /// <summary>
    /// Validar accepts only 1 here. An empty field stores -1.
    /// </summary>
    public int ultimaFraccionRespuestaFinal;

    private void DebugFracciones()
    {
        for (int i = 0; i < fraccionesRespuesta.Length; i++)
        {
            Debug.Log($"Fraccion {i} {fraccionesRespuesta[i].numerador}/{fraccionesRespuesta[i].denominador}");
        }
    }

    /// <summary>
    /// int.Parse throws FormatException or OverflowException on text that is not an int.
    /// </summary>
    public void CambiarValorUltimaFraccion(GameObject objetoUltimaFraccion)
    {
        if (objetoUltimaFraccion.GetComponent<InputField>().text.Length > 0)
        {
            ultimaFraccionRespuestaFinal = int.Parse(objetoUltimaFraccion.GetComponent<InputField>().text);
        }
        else
        {
            ultimaFraccionRespuestaFinal = -1;
        }
    }
    /// <summary>
    /// Looks up the slot from the field's name and overwrites only its numerator, then logs all
    /// nine slots.
    /// </summary>
    public void CambiarNumerador(GameObject inputFieldObject)
    {
        int index = IndexFraccion(inputFieldObject.name);
        int valor_inputField = InputFieldValue(inputFieldObject);
        fraccionesRespuesta[index].numerador = valor_inputField;
        DebugFracciones();
    }
    public void CambiarDenominador(GameObject inputFieldObject)
    {
        int index = IndexFraccion(inputFieldObject.name);
        int valor_inputField = InputFieldValue(inputFieldObject);
        fraccionesRespuesta[index].denominador = valor_inputField;
        DebugFracciones();
    }
    /// <summary>
    /// Shared parser for both halves. Empty text gives -1, which the 1/2 check rejects like any
    /// non-positive value.
    /// </summary>
    private int InputFieldValue(GameObject ObjetoInput)
    {
        int r = -1;
        if (ObjetoInput.GetComponent<InputField>().text.Length > 0)
        {
            r = int.Parse(ObjetoInput.GetComponent<InputField>().text);
        }
        else
        {
            Debug.Log("texto vacío");
            r = -1;
        }

        return r;
    }
    /// <summary>
    /// Both the _01_ and _02_ variants of a name map to the same slot. The trailing digit groups
    /// the slots: 0, 1-2, 3-5, 6-8. Any other name returns -1, which is not an index of
    /// fraccionesRespuesta.
    /// </summary>
    private int IndexFraccion(string nombre)
    {
        var r = -1;

        if (nombre == "fraccion_01_01_inputField_1" || nombre == "fraccion_01_02_inputField_1")
        {
            r = 0;
        }
        else if (nombre == "fraccion_01_01_inputField_2" || nombre == "fraccion_01_02_inputField_2")
        {
            r = 1;
        }
        else if (nombre == "fraccion_02_01_inputField_2" || nombre == "fraccion_02_02_inputField_2")
        {
            r = 2;
        }
        else if (nombre == "fraccion_01_01_inputField_3" || nombre == "fraccion_01_02_inputField_3")
        {
            r = 3;
        }
        else if (nombre == "fraccion_02_01_inputField_3" || nombre == "fraccion_02_02_inputField_3")
        {
            r = 4;
        }
        else if (nombre == "fraccion_03_01_inputField_3" || nombre == "fraccion_03_02_inputField_3")
        {
            r = 5;
        }
        else if (nombre == "fraccion_01_01_inputField_4" || nombre == "fraccion_01_02_inputField_4")
        {
            r = 6;
        }
        else if (nombre == "fraccion_02_01_inputField_4" || nombre == "fraccion_02_02_inputField_4")
        {
            r = 7;
        }
        else if (nombre == "fraccion_03_01_inputField_4" || nombre == "fraccion_03_02_inputField_4")
        {
            r = 8;
        }
        else
        {
            r = -1;
        }

        return r;
    }


    void Start()
    {
    }
    
    void Update()
    {
        
    }

    private void ActivarAnimacionMensaje(bool bueno)
    {
        if (bueno == true)
        {
            anim.Play("Anim_MuyBien");
        }
        else
        {
            anim.Play("Anim_IntentaloDeNuevo");
        }
    }

    /// <summary>
    /// Runs synchronously up to the yield, so puedoResponder is false as soon as Validar starts it
    /// and true again three seconds later.
    /// </summary>
    IEnumerator WaitingForPuedoResponder()
    {
        puedoResponder = false;
        yield return new WaitForSeconds(3f);
        puedoResponder = true;
    }

    
    /// <summary>
    /// Stops at the first slot that is not 1/2. Success needs all nine slots plus
    /// ultimaFraccionRespuestaFinal == 1. The lockout starts after either outcome, so presses
    /// within three seconds are ignored.
    /// </summary>
    public void Validar()
    {
        if (puedoResponder == true)
        {
            bool todosCorrectos = true;
            for (int i = 0; i < fraccionesRespuesta.Length; i++)
            {
                if (!EvaluarSiFraccionIngresadaEsEquivalenteAUnMedio(fraccionesRespuesta[i].numerador, fraccionesRespuesta[i].denominador))
                {
                    Debug.Log($"Fraccion no equivalente a 1/2: {i}");
                    todosCorrectos = false;
                    break;
                }
            }
            Debug.Log("Todas las fracciones son correctas? : " + todosCorrectos);
            if (todosCorrectos == true && ultimaFraccionRespuestaFinal == 1)
            {
                Debug.Log("CORRECTO");
                ActivarAnimacionMensaje(true);
                StartCoroutine(ActivarCanvasAnimacionFinal(2f));
            }
            else
            {
                Debug.Log("INCORRECTO");
                ActivarAnimacionMensaje(false);
            }
            StartCoroutine(WaitingForPuedoResponder());
        }
    }

    IEnumerator ActivarCanvasAnimacionFinal(float time)
    {
        yield return new WaitForSeconds(time);
        canvasAnimFinal.SetActive(true);
    }

    private void EvaluarRespuestas()
    {

    }



    /// <summary>
    /// Accepts exactly the fractions whose denominador is twice a positive numerador. Integer
    /// division alone is not enough: 3/7 gives 7/3 == 2 but 7%3 == 1, so it is rejected, while 3/6
    /// gives 2 with remainder 0 and passes. 4/7 fails at 7/4 == 1.
    /// </summary>
    private bool EvaluarSiFraccionIngresadaEsEquivalenteAUnMedio(int numerador, int denominador)
    {
        // valida 1/2 :)
        bool t = false;

        if (denominador > 0)
        {
            // Also rules out a zero numerador, so the divisions below never divide by zero.
            if (numerador > 0 && numerador < denominador)
            {
                if (denominador/numerador == 2)
                {
                    if (denominador%numerador == 0)
                    {
                        t = true;
                        Debug.Log("FraccionEquivaleA: 1/2");
                    }
                    else
                    {
                        Debug.Log("buuuuu");
                        t = false;
                    }

                }
                else
                {
                    Debug.Log("división no equivale a 2");
                    t = false;
                }
            }
            else
            {
                Debug.Log("numerador más grande que denominador");
                t = false;
            }
        }
        else
        {
            // no se puede dividir por 0
            t = false;
            Debug.Log("División por 0");
        }

        return t;

    }

}
