/*
 * Loads a resource's principal asset bundle and then each extra bundle from file, one after
 * another, recording each in the manager's LoadedBundles list. When all have finished, it asks the
 * GESTORChangeScene on the same object to open the resource scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GestorLoadBundle : MonoBehaviour
{
    public string principal;
    public List<string> extras = new List<string>();
    public GameObject Manager;
    public GESTORChangeScene changeScene;
    public string sufijo_OS = "";

    public void LoadAllBundles()
    {
        // Cached here so that LoadBundle can hand over to it. If the object has none, loading
        // still runs but no scene change follows.
        changeScene = this.gameObject.GetComponent<GESTORChangeScene>();

        StartCoroutine(LoadBundle());
    }

    public IEnumerator LoadBundle()
    {
        Manager = GameObject.Find("ManagerGestor");

        switch (Manager.GetComponent<GestorManagerController>().Plataforma)
        {
            case "WINDOWS":
                sufijo_OS = "win";
                break;
            case "MAC_OSX":
                sufijo_OS = "mac";
                break;
            case "LINUX":
                sufijo_OS = "lin";
                break;
        }

        AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromFileAsync(principal);
        // Recorded in the manager, as each extra is below, so the resources list can unload it later.
        Manager.GetComponent<GestorManagerController>().LoadedBundles.Add(bundleRequest.assetBundle);
        yield return bundleRequest;

        // Each extra is awaited before the next one starts, so bundles load in list order.
        if (extras.Count > 0)
        {
            foreach (string extra in extras)
            {
                AssetBundleCreateRequest extraRequest = AssetBundle.LoadFromFileAsync(extra);
                Manager.GetComponent<GestorManagerController>().LoadedBundles.Add(extraRequest.assetBundle);
                yield return extraRequest;
            }
        }

        if (changeScene)
        {
            changeScene.gotoSceneMas();
        }
        else
        {
            Debug.Log("No tengo componente de cambiar escena");
        }
    }
}
