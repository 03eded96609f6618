using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GestorManagerController : MonoBehaviour
{
    public static GestorManagerController instancia;

    public int gestorVersion = 1;
    public bool Inicio = true;
    public MAS MAS_Select;

    [Header("Archivos MAS Cargados")]
    public string MASScene = "";
    public string MASName = "";
    public List<AssetBundle> LoadedBundles = new List<AssetBundle>();

    [Header("Plataforma")]
    public string Plataforma = "No identificada";

    //Para control de la descargna o eliminación de recursos antes de cambiar de escena
    public bool internet;
    public int descargando;
    public int eliminando;

    //Mensaje cuando estoy dentro de un recurso
    public GameObject CameraMensajeRecurso;
    public GameObject MensajeEnRecurso;

    public TextMeshProUGUI so_text;

    public string url;

    public void Awake()
    {
        Application.targetFrameRate = 60;
        DontDestroyOnLoad(this.gameObject);
        Singleton();
    }

    private void Singleton()
    {
        if (instancia == null)
        {
            instancia = this;
        }
        else
        {
            if (instancia != this)
            {
                Destroy(gameObject);
            }
        }
    }

    void Start()
    {
        descargando = 0;
        eliminando = 0;


#if UNITY_STANDALONE_OSX
        Debug.Log("Stand Alone OSX");
        Plataforma = "MAC_OSX";
#endif
#if UNITY_EDITOR_OSX
        Debug.Log("Editor na mac");
        Plataforma = "MAC_OSX";
#endif
#if UNITY_STANDALONE_WIN
        Debug.Log("Stand Alone WIndow");
        Plataforma = "WINDOWS";
#endif
#if UNITY_EDITOR_WIN
        Debug.Log("Editor in Window");
        Plataforma = "WINDOWS";
#endif
#if UNITY_STANDALONE_LINUX
        Debug.Log("Stand alone Linux");
        Plataforma = "LINUX";
#endif
        Debug.Log("Plataforma detectada " + Plataforma);

        so_text.text = Plataforma;
    }

    void Update()
    {
        
    }
}
