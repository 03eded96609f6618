/*
 * Downloads a JSON list of resources from url and stores it in obtenidos. checkUpdates starts the
 * request coroutine. On success, the body is kept in jsonWeb and parsed with JsonUtility into a
 * JsonWrapper, whose MAS list replaces obtenidos. On failure the error is logged and obtenidos
 * keeps its previous contents.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class CheckUpdates : MonoBehaviour
{
    public List<MAS> locales = new List<MAS>();
    public List<MAS> obtenidos = new List<MAS>();
    public string url = "https://api.myjson.com/bins/gkhwm";
    JsonWrapper wrapperWeb = new JsonWrapper();
    public GameObject Manager;
    public string jsonWeb;
    public void Start()
    {
        Manager = GameObject.Find("Manager");
    }

    public void checkUpdates()
    {
        StartCoroutine(loadURL());

    }
    public IEnumerator loadURL()
    {
        UnityWebRequest page = new UnityWebRequest(url);
        page.downloadHandler = new DownloadHandlerBuffer();
        yield return page.SendWebRequest();
        
        if(page.isNetworkError || page.isHttpError)
        {
            Debug.Log("NO PUDO CARGARSE EL ARCHIVO JSON");
            Debug.Log(page.error);
        }
        else
        {
            jsonWeb = page.downloadHandler.text;
            readWebJson();
        }
    }

    void readWebJson()
    {
        Debug.Log("Leyendo Json Web");

        // JsonUtility needs a top-level object, so the body must match JsonWrapper's fields, with
        // the list under a MAS key.
        wrapperWeb = JsonUtility.FromJson<JsonWrapper>(jsonWeb);
        obtenidos = wrapperWeb.MAS;

    }
}
