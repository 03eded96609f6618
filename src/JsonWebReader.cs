using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The catalogue: the JsonWrapper published at the manager's url. One box a resource; a resource's
/// id is its place in the catalogue. Installs, updates and deletes resources in the local list.
/// </summary>
public class JsonWebReader : MAS_DespliegueCompleto
{
    public JsonWrapper catalogo = new JsonWrapper();

    protected override void Start()
    {
        rutas();
        StartCoroutine(leerCatalogo());
    }

    IEnumerator leerCatalogo()
    {
        UnityWebRequest page = UnityWebRequest.Get(Manager.GetComponent<GestorManagerController>().url);
        yield return page.SendWebRequest();
        if (page.isNetworkError || page.isHttpError)
        {
            Debug.Log("NO PUDO CARGARSE EL CATALOGO " + page.error);
        }
        else
        {
            catalogo = JsonUtility.FromJson<JsonWrapper>(page.downloadHandler.text);
            desplegar(catalogo.MAS);
        }
    }

    public void add(int id)
    {
        StartCoroutine(descargar(catalogo.MAS[id]));
    }

    /// <summary>
    /// Replaces the installed entry and bundle with the catalogue's.
    /// </summary>
    public void update(int id)
    {
        StartCoroutine(descargar(catalogo.MAS[id]));
    }

    public override void deleteMAS(string codigo)
    {
        borrarInstalado(codigo);
    }

    IEnumerator descargar(MAS mas)
    {
        Manager.GetComponent<GestorManagerController>().descargando++;
        string url = sufijo_OS == "win" ? mas.bundle.windows : sufijo_OS == "mac" ? mas.bundle.macosx : mas.bundle.linux;
        UnityWebRequest page = UnityWebRequest.Get(url);
        yield return page.SendWebRequest();
        if (page.isNetworkError || page.isHttpError)
        {
            Debug.Log("NO PUDO DESCARGARSE " + mas.codigo + " " + page.error);
        }
        else
        {
            Directory.CreateDirectory(pathMAS + "/" + mas.codigo);
            File.WriteAllBytes(rutaBundle(mas), page.downloadHandler.data);
            JsonWrapper local = leerLocal();
            local.MAS.RemoveAll(m => m.codigo == mas.codigo);
            local.MAS.Add(mas);
            guardarLocal(local);
        }
        Manager.GetComponent<GestorManagerController>().descargando--;
    }
}
