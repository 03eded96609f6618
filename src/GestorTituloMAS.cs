/*
 * Shows the selected resource's name on this object's text once at start;
 * GESTORChangeScene.gotoSceneMas stores that name in the manager.
 */
using UnityEngine;
using TMPro;

public class GestorTituloMas : MonoBehaviour
{
    public GameObject manager;
    void Start()
    {
        manager = GameObject.Find("ManagerGestor");
        this.GetComponent<TextMeshProUGUI>().text = manager.GetComponent<GestorManagerController>().MASName;
    }

    void Update()
    {
        
    }
}
