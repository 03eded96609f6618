/*
 * Loads scenes by build index through a coroutine that first shows a loading screen, taken from
 * the first child of the object named Canvas_Carga. It picks the next level from the tag on the
 * object named VerificadorNivel. LoadNextLvlSegunNivelActual reads and advances that tag, then
 * passes an index to LoadYourAsyncScene. LoadScence also uses LoadYourAsyncScene directly with any
 * index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EVRARIA_MAS1_ManagerEscenas : MonoBehaviour
{

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Writes each recognised tag (Nivel1, Nivel2, Nivel3) back unchanged; any other tag only logs
    /// an error.
    /// </summary>
    public void CambiarTagDeNivel()
    {
        GameObject verificadorNivel = GameObject.Find("VerificadorNivel");
        string miTag = verificadorNivel.tag;

        switch (miTag)
        {
            case "Nivel1":
                verificadorNivel.tag = "Nivel1";
                Debug.Log("nivel2asfasfasf");
                break;

            case "Nivel2":
                verificadorNivel.tag = "Nivel2";
                break;

            case "Nivel3":
                verificadorNivel.tag = "Nivel3";
                break;
            default:
                Debug.LogError("NO SE PUDO CAMBIAR TAG");
                break;
        }
      
        
    }

    /// <summary>
    /// Nivel1 moves the tag to Nivel2 and loads index 2, and Nivel2 moves it to NivelTransitorio
    /// and loads index 4. Any other tag, including NivelTransitorio, is left as it is and index 0
    /// is loaded.
    /// </summary>
    public void LoadNextLvlSegunNivelActual()
    {    
        GameObject verificadorNivel = GameObject.Find("VerificadorNivel");
        string miTag = verificadorNivel.tag;
        int indexEscena;
        switch (miTag)
        {
            case "Nivel1":
                verificadorNivel.tag = "Nivel2";
                indexEscena = 2;
                Debug.Log("nivel2asfasfasf");                
                break;

            case "Nivel2":
                verificadorNivel.tag = "NivelTransitorio";
                indexEscena = 4;              
                break;

            default:
                indexEscena = 0;
                break;
        }

        StartCoroutine(LoadYourAsyncScene(indexEscena));
    }


    public void LoadScence(int indexScene)
    {
        StartCoroutine(LoadYourAsyncScene(indexScene));
    }


    IEnumerator LoadYourAsyncScene(int indexScene)
    {
        ActivarPantallaCarga();
        StartCoroutine(WaitToLoad());
       
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(indexScene);
        
        // Yields one frame at a time until the asynchronous load reports it is done.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    IEnumerator WaitToLoad()
    {
        yield return new WaitForSeconds(.2f);
    }


    private void ActivarPantallaCarga()
    {
        GameObject gameObjectAnimCarga = GameObject.Find("Canvas_Carga").transform.GetChild(0).gameObject;
        Animator animator = gameObjectAnimCarga.GetComponent<Animator>();
        Canvas miCanvas = GameObject.Find("Canvas_Carga").GetComponent<Canvas>();
        Camera miCamara = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

        // A Screen Space - Camera canvas needs a worldCamera to render; other render modes are
        // left untouched.
        if(miCanvas.renderMode == RenderMode.ScreenSpaceCamera)
        {
            miCanvas.worldCamera = miCamara;
        }

        gameObjectAnimCarga.SetActive(true);
            animator.enabled = true;         
    }

    private void DesactivarPantallaCarga()
    {
        GameObject gameObjectAnimCarga = GameObject.Find("Canvas_Carga").transform.GetChild(0).gameObject;
        Animator animator = gameObjectAnimCarga.GetComponent<Animator>();
        animator.enabled = false;
        gameObjectAnimCarga.SetActive(false);
    }
}
