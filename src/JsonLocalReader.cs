/*
 * Reads the local catalogue of installed resources from the platform's JSON path, unloads bundles
 * left over from an earlier resource and resets the manager's list, and toggles the no-resources
 * panel. It then checks each entry against the MAS folder: entries whose folder is gone are
 * dropped, and folders lacking this platform's bundle are deleted. Finally it writes the pruned
 * catalogue back to the same file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;

public class JsonLocalReader : MonoBehaviour
{
    public string file = "file.json";
    public GameObject Manager;
    public string path;
    JsonWrapper wrapper = new JsonWrapper();
    public List<MAS> actividades = new List<MAS>();
    public string sufijo_OS = "";
    public GameObject noHayRecursos;
    public string MASpath;

 
    void Start()
    {

        Manager = GameObject.Find("ManagerGestor");

        // Windows-style path; readJson replaces it with the platform path before reading.
        path = Application.dataPath + "/Json/" + file;

        readJson();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void readJson()
    {
        string json = "";
        switch (Manager.GetComponent<GestorManagerController>().Plataforma)
        {
            case "WINDOWS":
                sufijo_OS = "win";
                path = Application.dataPath + "/Json/" + file;
                MASpath = Application.dataPath + "/MAS/";
                break;
            case "MAC_OSX":
                sufijo_OS = "mac";
                path = Application.dataPath + "/Resources/Data/Json/" + file;
                MASpath = Application.dataPath + "/Resources/Data/MAS/";
                break;
            case "LINUX":
                sufijo_OS = "lin";
                path = Application.dataPath + "/Json/" + file;
                MASpath = Application.dataPath + "/MAS/";
                break;
        }

        json = File.ReadAllText(path);
        wrapper = JsonUtility.FromJson<JsonWrapper>(json);

        // actividades and wrapper.MAS are the same list, so the removals below change both.
        actividades = wrapper.MAS;

        if (Manager.GetComponent<GestorManagerController>().LoadedBundles.Count > 0)
        {
            clearBundleList(Manager.GetComponent<GestorManagerController>().LoadedBundles);
        }
        
        // A fresh list replaces the old one after unloading, so GestorLoadBundle starts recording
        // from empty.
        Manager.GetComponent<GestorManagerController>().LoadedBundles = new List<AssetBundle>();

        if (actividades.Count == 0)
        {
            Debug.Log("No hay actividades");
            if (noHayRecursos)
            {
                noHayRecursos.SetActive(true);
            }
        }
		else
		{
            if (noHayRecursos)
            {
                noHayRecursos.SetActive(false);
            }
        }

        if (!System.IO.Directory.Exists(MASpath))
        {
            System.IO.Directory.CreateDirectory(MASpath);
        }

        // After entry i is removed, i is decremented so that the next entry, which slides into
        // slot i, is not skipped. With three entries and the second missing, i goes 0, 1, then
        // back to 1 for the former third entry.
        for (int i = 0; i < actividades.Count; i++)
        {
            Debug.Log(actividades[i].nombre + " " + actividades[i].version + " " + actividades[i].curso + " " + actividades[i].nivel);

            string dir = MASpath + "/" + actividades[i].codigo;

            if (Directory.Exists(dir))
            {
                // On Windows, a resource with codigo X1 expects a bundle named X1_win.unity3d
                // inside its own folder.
                string path_bundle = dir + "/" + actividades[i].codigo + "_" + sufijo_OS + ".unity3d";

                if (File.Exists(path_bundle))
                {
                    Debug.Log("Encontrado archivo en " + path_bundle);
                }
                else
                {
                    Debug.Log("No se el archico el archivo en " + path_bundle);
                    // A folder without this platform's bundle is deleted with all its contents,
                    // and its entry is dropped.
                    Directory.Delete(dir, true);
                    wrapper.MAS.Remove(actividades[i]);
                    i--;
                }

            }
            else
            {
                Debug.Log("Borrar " + actividades[i].codigo + "...");
                wrapper.MAS.Remove(actividades[i]);
                i--;
            }
        }

        SaveData(wrapper);
    }

    public void clearBundleList(List<AssetBundle> bundles)
    {
        foreach (AssetBundle bundle in bundles)
        {
            if (bundle)
            {
                Debug.Log("Encontrado " + bundle.name);
                // Unload(true) also destroys assets already loaded from the bundle. Null or
                // already-destroyed entries fail the bool check and are skipped.
                bundle.Unload(true);
            }
        }
    }

	public IEnumerator LoadBundle(string dir)
	{
		AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromFileAsync(dir);
		yield return bundleRequest;
		assetBundles.Add(bundleRequest.assetBundle);
	}

	/// <summary>
	/// Static, so this list is shared by every instance and outlives scene loads.
	/// </summary>
	static List<AssetBundle> assetBundles = new List<AssetBundle>();

	public void SaveData(JsonWrapper saved)
    {

        // Pretty-printed and written over the whole file, replacing the previous catalogue.
        string json = JsonUtility.ToJson(saved, true);
        File.WriteAllText(path, json);
    }
}
