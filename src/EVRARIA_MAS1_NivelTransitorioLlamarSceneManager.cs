/*
 * On each call, finds the object named SceneManager, takes its ChangeScene component and passes it
 * the scene name EVRARIA_MAS1_Nivel3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class EVRARIA_MAS1_NivelTransitorioLlamarSceneManager : MonoBehaviour
{
    private ChangeScene sceneManager;

    public void SceneManagerToLoadScene()
    {
        sceneManager = GameObject.Find("SceneManager").GetComponent<ChangeScene>();
        sceneManager.changeSceneString("EVRARIA_MAS1_Nivel3");
    }
}
