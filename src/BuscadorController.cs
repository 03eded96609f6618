/*
 * Filters a list of result boxes by the text of a TMP input field. Both the query and each box's
 * texts are lowercased and stripped of accents, so "Geometría" and "geometria" match each other. A
 * non-empty query first hides every box and then shows only those where any compared field
 * contains it. An empty query shows every box again. filtrar reads five fields from
 * RecuadroMASController, and filtrarMini reads two fields from RecuadroMASMiniController and also
 * resets the curricular-axis buttons. Every object in ListaObjetos must carry the component that
 * the chosen method reads.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuscadorController : MonoBehaviour
{
    public TMP_InputField buscador;
    public List<GameObject> ListaObjetos = new List<GameObject>();
    string[] LetrasAcentos = new string[] {"Á", "á", "É", "é", "Í", "í", "Ó", "ó", "Ú", "ú"};
    /// <summary>
    /// Plain vowels paired by index with LetrasAcentos; Ñ and ñ are left as they are here.
    /// </summary>
    string[] CodigosAcentos = new string[] { "A", "a", "E", "e", "I", "i", "O", "o", "U", "u"};
    public GameObject ejes;


    

    // Start is called before the first frame update
    void Start()
    {
        // Falls back to an input field on this same GameObject when none was assigned in the
        // inspector.
        if (buscador == null)
        {
            buscador = gameObject.GetComponent<TMP_InputField>();
        }
    }

    /// <summary>
    /// Example: "álgebra" becomes "algebra". Each pair is applied in turn, and an empty string is
    /// returned as given.
    /// </summary>
    public string RemplazarAcentos(string textoARemplazar)
    {
        if(textoARemplazar.Length > 0)
        {
            for(int i = 0; i < LetrasAcentos.Length; i++)
            {
                textoARemplazar = textoARemplazar.Replace(LetrasAcentos[i], CodigosAcentos[i]);
            }
        }
        return textoARemplazar;
    }
    

    // Update is called once per frame
    void Update()
    {
        
    }

    public void filtrar()
    {
        // Lowercasing comes before accent removal, so the query is compared in the same normalized
        // form as the box texts below.
        string filtro = RemplazarAcentos(buscador.text.ToLower());
        if(filtro != "")
        {
            activateall(ListaObjetos,false);
            foreach (GameObject objeto in ListaObjetos)
            {
                string titulomas = RemplazarAcentos(objeto.GetComponent<RecuadroMASController>().titulo.text.ToLower());
                string descrmas = RemplazarAcentos(objeto.GetComponent<RecuadroMASController>().descripcion.text.ToLower());
                string especmas = RemplazarAcentos(objeto.GetComponent<RecuadroMASController>().especificacion.text.ToLower());
                string ejemas = RemplazarAcentos(objeto.GetComponent<RecuadroMASController>().ejecurricular.ToLower());
                string tipomas = RemplazarAcentos(objeto.GetComponent<RecuadroMASController>().tipo.ToLower());
                // A substring match in title, description, specification, axis or type is enough
                // to show the box. Boxes that match nothing stay hidden from the hide-all step.
                if (titulomas.Contains(filtro) || descrmas.Contains(filtro) || especmas.Contains(filtro) || ejemas.Contains(filtro) || tipomas.Contains(filtro))
                {
                    objeto.SetActive(true);
                }
            }
        }
        else
        {
            activateall(ListaObjetos, true);
        }
    }

    /// <summary>
    /// The reduced search looks only at title and specification, and it clears every axis button's
    /// pressed state so that no axis filter appears active over the search results.
    /// </summary>
    public void filtrarMini()
    {
        string filtro = RemplazarAcentos(buscador.text.ToLower());
        if (filtro != "")
        {
            activateall(ListaObjetos, false);
            // ejes is optional; when it is unset, the axis buttons are not touched.
            if(ejes != null)
            {
                Debug.Log("Reset ejes");
                ejes.GetComponent<EjesCurricularesController>().setAllEjes(false);
            }
            foreach (GameObject objeto in ListaObjetos)
            {
                string titulo = RemplazarAcentos(objeto.GetComponent<RecuadroMASMiniController>().titulo.text.ToLower());
                string descr = RemplazarAcentos(objeto.GetComponent<RecuadroMASMiniController>().especificacion.text.ToLower());
                if (titulo.Contains(filtro) || descr.Contains(filtro))
                {
                    objeto.SetActive(true);
                }
            }
        }
        else
        {
            activateall(ListaObjetos, true);
        }
    }

    /// <summary>
    /// Shows or hides every object in the given list.
    /// </summary>
    public void activateall(List<GameObject> lista,bool valor)
    {
        foreach (GameObject objeto in lista)
        {
            objeto.SetActive(valor);
        }
    }


}
