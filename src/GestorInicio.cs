/*
 * Runs at startup: picks the platform paths for the local catalogue JSON and the MAS folder,
 * creates that folder if absent, reads the catalogue, and passes its urljson to the manager. It
 * then downloads the remote JSON from that address and compares its gestoractual with the
 * manager's gestorVersion, using the local value if the request fails. A newer version opens the
 * update message. goHome later picks the help or resources scene from the first-use flag and
 * writes the catalogue back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using TMPro;

/*
Almacena la ruta al archivo Json, abre el archivo para conocer primer inicio y crea la carpeta de MAS en caso de no existir.
Luego descarga por web el archivo json de la url contenida en el archivo local.
*/

public class GestorInicio : MonoBehaviour
{
    public string file = "file.json";
    public string path;
    public string pathMAS;
    public string jsonWeb = "";
    JsonWrapper wrapper = new JsonWrapper();
    JsonWrapper wrapperWeb = new JsonWrapper();
    /// <summary>
    /// Short platform tag shown in the version text: win, osx or lin.
    /// </summary>
    public string so = "";

    public GameObject Manager;
    public TextMeshProUGUI txt_ver;
    public GameObject Message;

    private int version;

    private int actualversion;

    public GestorFadeController fade;

    void Start()
    {

        Manager = GameObject.Find("ManagerGestor");
        // Plataforma is set by GestorManagerController.Start. Any other value leaves path, pathMAS
        // and so at their previous values.
        switch (Manager.GetComponent<GestorManagerController>().Plataforma)
        {
            case "WINDOWS":
                path = Application.dataPath + "/Json/" + file;
                pathMAS = Application.dataPath + "/MAS";
                so = "win";
                break;
            case "MAC_OSX":
                path = Application.dataPath + "/Resources/Data/Json/" + file;
                pathMAS = Application.dataPath + "/Resources/Data/MAS";
                so = "osx";
                break;
            case "LINUX":
                path = Application.dataPath + "/Json/" + file;
                pathMAS = Application.dataPath + "/MAS";
                so = "lin";
                break;
        }
        Debug.Log("Path local Json File " + path);
        //verficiar que exista carptea MAS
        if (!Directory.Exists(pathMAS))
        {
            Debug.Log("No existe la carpte de las MAS la voy a crear");
            Directory.CreateDirectory(pathMAS);
        }
        else
        {
            Debug.Log("Encontrada carpeta para las MAS");
        }

        //Abrir el fichero file json
        string json = File.ReadAllText(path);
        // wrapper is kept for the life of this component, because goHome changes its primeruso
        // flag and saves it back to the same path.
        wrapper = JsonUtility.FromJson<JsonWrapper>(json);
        Debug.Log("Primer inicio: " + wrapper.primeruso);
        

        Debug.Log("Poner al manager la url " + wrapper.urljson);

        Manager.GetComponent<GestorManagerController>().url = wrapper.urljson;
        StartCoroutine(loadURL(wrapper.urljson));
    }


    public IEnumerator loadURL(string url)
    {
        UnityWebRequest page = new UnityWebRequest(url);
        page.downloadHandler = new DownloadHandlerBuffer();
        yield return page.SendWebRequest();
        if (!page.isNetworkError && !page.isHttpError)
        {

            jsonWeb = page.downloadHandler.text;
            wrapperWeb = JsonUtility.FromJson<JsonWrapper>(jsonWeb);
            // The remote gestoractual becomes the version to compare against.
            actualversion = wrapperWeb.gestoractual;
        }
        else
        {
            Debug.Log("NO PUDO CARGARSE EL ARCHIVO JSON");
            Debug.Log(page.error);
            // Without a network, the local file's own gestoractual is used, so the update prompt
            // can still appear if the local file records a newer version.
            actualversion = wrapper.gestoractual;
        }

        checkversion();
    }

    public void checkversion()
    {
        //Checkear la versión
        Debug.Log("Cequear versión actual... ");
        version = Manager.GetComponent<GestorManagerController>().gestorVersion;
        Debug.Log("version " + version);
        // Only a strictly greater number prompts: remote 3 against installed 2 shows the message,
        // while 2 against 2 does not.
        if (actualversion > version)
        {
            Debug.Log("Actualizar mi gestor");
            UpdateGestor();
        }
        else
        {
            Debug.Log("Su gestor esta en la versión mas reciente");
        }

        // With so = win and gestorVersion 4, this shows "ver: win_1.4".
        txt_ver.text = "ver: " + so + "_1." + version;
    }

    public void goHome()
    {
        if (wrapper.primeruso)
        {
            // Cleared before SaveData below, so the saved file marks first use as done and the
            // next launch goes straight to the resources scene.
            wrapper.primeruso = false;
            fade.doFadeAndGoScene("sc_Ayuda");
        }
		else
		{
            fade.doFadeAndGoScene("sc_Recursos");
        }
        SaveData(wrapper);

    }

    public void SaveData(JsonWrapper saved)
    {
        string json = JsonUtility.ToJson(saved, true);
        File.WriteAllText(path, json);
    }

    public void UpdateGestor()
    {
        Debug.Log("Actualizar");
        if (Message)
        {
            Message.SetActive(true);
            Message.GetComponent<GestorMessageController>().textoMessage.text = "Existe una nueva versión de este software, compatible con nuevos y anteriores recursos";
            Message.GetComponent<GestorMessageController>().textConf.text = "Descargar";
            Message.GetComponent<GestorMessageController>().textCancel.text = "Ignorar";
            // Confirming this action makes GestorMessageController open its update page and quit
            // the application.
            Message.GetComponent<GestorMessageController>().action = "update";

        }
    }



    void Update()
    {

    }
}
