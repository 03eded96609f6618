/*
 * Builds the list of resource boxes and removes installed resources. rutas must run first: it
 * finds ManagerGestor and, from its Plataforma, sets the OS suffix and the paths that leerLocal,
 * guardarLocal, rutaBundle and borrarInstalado use. desplegar copies the prefab once per entry,
 * fills whichever box components the copy has, and hands the box list to the search and axis
 * controllers.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Shows one box an installed resource, made from the box prefab, and removes installed resources.
/// JsonWebReader does the same for the catalogue.
/// </summary>
public class MAS_DespliegueCompleto : MonoBehaviour
{
    public GameObject Manager;
    public GameObject Message;
    public GameObject prefabRecuadro;
    public Transform contenedor;
    public GameObject buscador;
    public GameObject ejes;
    public string path;
    public string pathMAS;
    public string sufijo_OS = "";
    public List<GameObject> recuadros = new List<GameObject>();

    protected virtual void Start()
    {
        rutas();
        desplegar(leerLocal().MAS);
    }

    protected void rutas()
    {
        Manager = GameObject.Find("ManagerGestor");
        // Any value other than these three leaves sufijo_OS, path and pathMAS as they were.
        switch (Manager.GetComponent<GestorManagerController>().Plataforma)
        {
            case "WINDOWS":
                sufijo_OS = "win";
                path = Application.dataPath + "/Json/file.json";
                pathMAS = Application.dataPath + "/MAS";
                break;
            case "MAC_OSX":
                sufijo_OS = "mac";
                path = Application.dataPath + "/Resources/Data/Json/file.json";
                pathMAS = Application.dataPath + "/Resources/Data/MAS";
                break;
            case "LINUX":
                sufijo_OS = "lin";
                path = Application.dataPath + "/Json/file.json";
                pathMAS = Application.dataPath + "/MAS";
                break;
        }
    }

    protected JsonWrapper leerLocal()
    {
        // The settings file must already exist at path, because File.ReadAllText throws when it is
        // missing.
        return JsonUtility.FromJson<JsonWrapper>(File.ReadAllText(path));
    }

    protected void guardarLocal(JsonWrapper local)
    {
        File.WriteAllText(path, JsonUtility.ToJson(local, true));
    }

    public string rutaBundle(MAS mas)
    {
        // For codigo "abc" on Windows this gives pathMAS + "/abc/abc_win.unity3d". JsonWebReader
        // writes downloads to this same path, and it is also the path given to GestorLoadBundle
        // below.
        return pathMAS + "/" + mas.codigo + "/" + mas.codigo + "_" + sufijo_OS + ".unity3d";
    }

    /// <summary>
    /// One box a resource, filled and added to the search and axis lists; id is its place in the list.
    /// </summary>
    protected void desplegar(List<MAS> lista)
    {
        // id is the entry's index in the list passed in, so for the catalogue it matches
        // catalogo.MAS, which JsonWebReader's add and update index by.
        for (int id = 0; id < lista.Count; id++)
        {
            MAS mas = lista[id];
            GameObject recuadro = Instantiate(prefabRecuadro, contenedor);
            // The copy takes the prefab's active state, so it is switched on here.
            recuadro.SetActive(true);
            RecuadroMASController grande = recuadro.GetComponent<RecuadroMASController>();
            // Each component is optional, and only the ones the copy carries are filled.
            if (grande)
            {
                grande.titulo.text = mas.nombre;
                grande.descripcion.text = mas.descripcion;
                grande.especificacion.text = mas.especificacion;
                grande.ejecurricular = mas.ejecurricular;
                grande.tipo = mas.tipo;
            }
            RecuadroMASMiniController mini = recuadro.GetComponent<RecuadroMASMiniController>();
            if (mini)
            {
                mini.titulo.text = mas.nombre;
                mini.especificacion.text = mas.especificacion;
                mini.ejecurricular = mas.ejecurricular;
            }
            // The true argument makes inactive children count in the search too.
            ButtonMAS_ID boton = recuadro.GetComponentInChildren<ButtonMAS_ID>(true);
            if (boton)
            {
                boton.id = id;
                boton.codigo = mas.codigo;
                boton.JsonWebReader = gameObject;
                boton.Message = Message;
            }
            GESTORChangeScene cambio = recuadro.GetComponentInChildren<GESTORChangeScene>(true);
            if (cambio)
            {
                cambio.MasSelect = mas;
                cambio.sceneName = mas.nombre;
            }
            GestorLoadBundle carga = recuadro.GetComponentInChildren<GestorLoadBundle>(true);
            if (carga)
            {
                carga.principal = rutaBundle(mas);
            }
            // deleteMAS finds the box again by this name.
            recuadro.name = mas.codigo;
            recuadros.Add(recuadro);
        }
        actualizarListas();
    }

    void actualizarListas()
    {
        if (buscador)
        {
            // Each controller gets its own copy, so later changes to recuadros reach it only when
            // this method runs again.
            buscador.GetComponent<BuscadorController>().ListaObjetos = new List<GameObject>(recuadros);
        }
        if (ejes && ejes.GetComponent<EjesCurricularesController>())
        {
            ejes.GetComponent<EjesCurricularesController>().ListaObjetos = new List<GameObject>(recuadros);
            ejes.GetComponent<EjesCurricularesController>().UpdateEjes();
        }
        if (ejes && ejes.GetComponent<EjesCurricularesMiniController>())
        {
            ejes.GetComponent<EjesCurricularesMiniController>().ListaObjetos = new List<GameObject>(recuadros);
            ejes.GetComponent<EjesCurricularesMiniController>().UpdateEjes();
        }
    }

    /// <summary>
    /// Deletes the resource's folder and its entry in the local file, then its box.
    /// </summary>
    public virtual void deleteMAS(string codigo)
    {
        // The files and the list entry go first. If no box has this name, nothing more happens.
        // JsonWebReader's override stops after borrarInstalado and keeps its boxes.
        borrarInstalado(codigo);
        GameObject recuadro = recuadros.Find(r => r.name == codigo);
        if (recuadro)
        {
            recuadros.Remove(recuadro);
            Destroy(recuadro);
            actualizarListas();
        }
    }

    protected void borrarInstalado(string codigo)
    {
        // eliminando stays raised for the length of the deletion, just as descargando does during
        // a download in JsonWebReader.
        Manager.GetComponent<GestorManagerController>().eliminando++;
        // A missing folder is skipped, and the entry is still removed from the file.
        if (Directory.Exists(pathMAS + "/" + codigo))
        {
            Directory.Delete(pathMAS + "/" + codigo, true);
        }
        JsonWrapper local = leerLocal();
        // Removes every entry with this codigo, duplicates included. An unknown codigo leaves the
        // list unchanged, but the file is still rewritten.
        local.MAS.RemoveAll(m => m.codigo == codigo);
        guardarLocal(local);
        Manager.GetComponent<GestorManagerController>().eliminando--;
    }
}
