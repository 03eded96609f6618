/*
 * Loads scenes additively and records the move on a level-tracking object. Before each load, the
 * tracker's current level is saved as the old level and the target becomes the current level.
 * Because loading is additive and asynchronous, the calling scene stays loaded and the new one
 * arrives over later frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour {
    public string scene = "";
    public string sceneOld;

    public GameObject verifinivel;
    public GameObject MainCam;

    // Start is called before the first frame update
    void Start() {

        verifinivel = GameObject.Find("VerificadorNivel");
        MainCam = GameObject.Find("Main Camera");

    }

    // Update is called once per frame
    void Update() {

    }

    public void changeScene() {

        // The tracker is optional; if VerificadorNivel is missing, the scene still loads without
        // any history update.
        if (verifinivel) {
                sceneOld = verifinivel.GetComponent<VerificarNivel>().lvlActual;
                verifinivel.GetComponent<VerificarNivel>().lvlOld = sceneOld;
                verifinivel.GetComponent<VerificarNivel>().lvlActual = scene;
        }

        Debug.Log("Me voy a " + scene);
        SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
    }

    /// <summary>
    /// Searches for the tracker again on every call, so it works even if it runs before Start or
    /// after the tracker has been replaced. The target comes from the argument instead of the scene
    /// field.
    /// </summary>
    public void changeSceneString(string escena) {

        verifinivel = GameObject.Find("VerificadorNivel");

        if (verifinivel) {
            sceneOld = verifinivel.GetComponent<VerificarNivel>().lvlActual;
            verifinivel.GetComponent<VerificarNivel>().lvlOld = sceneOld;
            verifinivel.GetComponent<VerificarNivel>().lvlActual = escena;
        }

        Debug.Log("Me voy a " + escena);
        SceneManager.LoadSceneAsync(escena, LoadSceneMode.Additive);
    }
}
