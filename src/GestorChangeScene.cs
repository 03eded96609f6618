/*
 * Moves between scenes when a button asks to, unless the persistent ManagerGestor object reports
 * downloads or deletions still running, or the object is set to confirm before leaving a resource.
 * In those two cases it fills in the shared message panel and gives it an action string, which
 * GestorMessageController.doAction carries out later. gotoSceneMas stores the chosen resource's
 * scene, name and MAS entry in the manager, then loads the preview or main resource scene, where
 * other scripts read them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class GESTORChangeScene : MonoBehaviour
{
    public string scene = "";
    public string sceneName;
    public GameObject Manager;
    public bool previa = false;
    public bool preguntarAlSalir = false;
    public MAS MasSelect;
    /// <summary>
    /// When true, leaving depends on the manager's descargando and eliminando counters, and this
    /// check takes priority over preguntarAlSalir.
    /// </summary>
    public bool checkDownload=false;
    public GameObject Message;
    public GameObject CameraOverAll;

    void Start()
    {
        // All three lookups go by exact object name, so each is null if no active object with that
        // name exists.
        Manager = GameObject.Find("ManagerGestor");
        CameraOverAll = GameObject.Find("CameraMessage");
        Message = GameObject.Find("Message");

    }

    void Update()
    {
        
    }

    public void changeScene()
    {
        if (checkDownload)
		{
            // Both counters must be below one to leave. With one download still running
            // (descargando = 1), the waiting message is shown instead of loading.
            if(Manager.GetComponent<GestorManagerController>().descargando < 1 && Manager.GetComponent<GestorManagerController>().eliminando < 1)
			{
                Debug.Log("Me voy a " + scene);
                SceneManager.LoadScene(scene);
            }
            else
			{
                mensajePantallaDescarga();
            }
        }else if (preguntarAlSalir)
		{
            // Replaces the panel found by name in Start with the manager's in-resource panel, and
            // stores the target scene on it so that confirming can load it.
            Message = Manager.GetComponent<GestorManagerController>().MensajeEnRecurso;

            Message.GetComponent<GestorMessageController>().scene = scene;

            mensajePantallaSeguro();
        }
        else
		{
            Debug.Log("Me voy a " + scene);
            SceneManager.LoadScene(scene);
        }
       
    }

    /// <summary>
    /// Makes the same three-way choice as changeScene, but the target scene comes from the argument
    /// instead of the scene field.
    /// </summary>
    public void changeSceneString(string escena)
    {
        if (checkDownload)
        {
            if (Manager.GetComponent<GestorManagerController>().descargando < 1 && Manager.GetComponent<GestorManagerController>().eliminando < 1)
            {
                Debug.Log("Me voy a " + escena);
                SceneManager.LoadScene(escena);
            }
            else
            {
                mensajePantallaDescarga();
            }
        }
        else if (preguntarAlSalir)
        {
            Message = Manager.GetComponent<GestorManagerController>().MensajeEnRecurso;
            print("Mensaje "+Message);
            Message.GetComponent<GestorMessageController>().scene = escena;

            mensajePantallaSeguro();
        }
        else
        {
            Debug.Log("Me voy a " + escena);
            SceneManager.LoadScene(escena);
        }

    }

    public void mensajePantallaDescarga()
	{
        Message.SetActive(true);
        Message.GetComponent<GestorMessageController>().textoMessage.text = "Espera que terminen de descargarse tus recursos";
        Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
        // Confirm is shown but not interactable, so only cancel can be pressed while work is
        // pending.
        Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable = false;
        Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable = true;
        Message.GetComponent<GestorMessageController>().action = "doNothing";
    }

    public void mensajePantallaSeguro()
    {
        Message.SetActive(true);
        Message.GetComponent<GestorMessageController>().textoMessage.text = "¿Esta seguro que quiere dejar el recurso?";
        Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable = true;
        Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable = true;
        // This string must match the case label in GestorMessageController.doAction exactly for
        // confirming to load the stored scene.
        Message.GetComponent<GestorMessageController>().action = "changeScenne";
    }

    public void gotoSceneMas()
    {
        // The manager is kept across scene loads, so these values are what GestorTituloMas and
        // ImageCarouselController read in the next scene.
        Manager.GetComponent<GestorManagerController>().MASScene = scene;
        Manager.GetComponent<GestorManagerController>().MASName = sceneName;
        Manager.GetComponent<GestorManagerController>().MAS_Select = MasSelect;
        if (previa)
        {
            SceneManager.LoadScene("sc_Previo_MAS");
        }
		else
		{
            SceneManager.LoadScene("sc_MAS");
        }
    }

}
