using System;
using TMPro;
using UnityEngine;

public class BtnDocumentoController : MonoBehaviour
{
    public string codigo;
    public string nombreRecurso; 
    public string nombreDocumento;
    public string ResourcesPath;

    public GameObject Manager;
    public TextMeshProUGUI texto;
    string[] LetrasAcentos = new string[] {"Á", "á", "É", "é", "Í", "í", "Ó", "ó", "Ú", "ú", "Ñ", "ñ"};
    /// <summary>
    /// Percent-encoded UTF-8 forms of LetrasAcentos, paired by index, so both arrays must keep the
    /// same length and order.
    /// </summary>
    string[] CodigosAcentos = new string[] { "%C3%81", "%C3%A1", "%C3%89", "%C3%A9", "%C3%8D", "%C3%AD", "%C3%93", "%C3%B3", "%C3%9A", "%C3%BA", "%C3%91", "%C3%B1"};
    bool replaceSpaces;
    bool replaceTildes;
    /// <summary>
    /// Rewrites each accented letter to its percent-encoded form, one pass per table entry; an
    /// empty string is returned unchanged.
    /// </summary>
    public string RemplazarAcentos(string textoARemplazar)
    {
        if (textoARemplazar.Length > 0)
        {
            for (int i = 0; i < LetrasAcentos.Length; i++)
            {
                textoARemplazar = textoARemplazar.Replace(LetrasAcentos[i], CodigosAcentos[i]);
            }
        }
        return textoARemplazar;
    }

    /// <summary>
    /// Removes, rather than replaces, seven punctuation marks, including "/", which would otherwise
    /// add a folder level to the path.
    /// </summary>
    public string RemplazarSimbolos(string textoARemplazar)
    {
        string[] simbolosOtros = new string[] { "¿", "?", "|", "°", "!", "¡", "/" };
        if (textoARemplazar.Length > 0)
        {
            for (int i = 0; i < simbolosOtros.Length; i++)
            {
                textoARemplazar = textoARemplazar.Replace(simbolosOtros[i], "");
            }
        }
        return textoARemplazar;
    }

    // Start is called before the first frame update
    void Start()
    {
        //Saving the Resources Path according to plataform

        Manager = GameObject.Find("ManagerGestor");
        string plataforma = Manager.GetComponent<GestorManagerController>().Plataforma;
        // Any platform value other than these three leaves ResourcesPath at its inspector value
        // and both encoding flags off.
        if(plataforma == "WINDOWS")
        {
            ResourcesPath = Application.dataPath + "/Resources/";
        }else if (plataforma == "MAC_OSX")
        {
            ResourcesPath = Application.dataPath + "/Resources/Data/Resources/";
            replaceSpaces = true;
            replaceTildes = true;    
        }else if(plataforma == "LINUX")
        {
           ResourcesPath = Application.dataPath + "/Resources/"; 
        }
    }

    /// <summary>
    /// Example on macOS: nombreDocumento "Guía", nombreRecurso "¿Qué es?", codigo "M1" gives
    /// "Guía_Qué es", then "Gu%C3%ADa_Qu%C3%A9 es", then
    /// ".../M1/documentos/Gu%C3%ADa_Qu%C3%A9%20es.pdf".
    /// </summary>
    public void LoadDocument(){
        string nombreAUX = nombreDocumento + "_" + RemplazarSimbolos(nombreRecurso);

        if (replaceTildes)
        {
            nombreAUX = RemplazarAcentos(nombreAUX);
        }
        string ruta = "file://" + ResourcesPath + codigo + "/documentos/" + nombreAUX + ".pdf";

        if (replaceSpaces)
        {
            // Spaces are encoded across the whole URL, including any inside ResourcesPath, not
            // only in the file name.
            ruta = ruta.Replace(" ", "%20");
        }
        Debug.Log("Open " + ruta);
        Application.OpenURL(ruta);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
