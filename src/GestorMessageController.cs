/*
 * Backs a reusable message panel. Other scripts set its text, buttons, action and scene, and
 * doAction runs the work named by the action string: quitting, loading a scene, opening the update
 * page, or deleting a resource by codigo through another component.
 */
using UnityEngine;
using TMPro;

public class GestorMessageController : MonoBehaviour
{
    public GameObject Message;
    public TextMeshProUGUI textoMessage;

    public GameObject JsonWebReader;
    public GameObject Desplegador;

    public GameObject ButtonConf;
    public GameObject ButtonCancel;
    public GameObject ButtonClose;

    public TextMeshProUGUI textConf;
    public TextMeshProUGUI textCancel;

    public int id;
    public string codigo;

    public string action;
    public string scene;

    public string urlUpdate = "https://downloads.example/formacion-inicial/recursos-para-el-aula/#descarga";
    void Start()
    {
        // Falls back to the panel's own object, so that CerrarMessage and the doNothing action can
        // hide it when no separate target was assigned.
        if (Message == null)
        {
            Message = this.gameObject;
        }
    }

    public void CerrarMessage()
    {
        Message.SetActive(false);
    }

    public void deleteMASFromLibreria()
    {
        Debug.Log("Borrar");
        if (JsonWebReader)
        {
            JsonWebReader.GetComponent<JsonWebReader>().deleteMAS(codigo);
        }
    }

    public void deleteMASFromLocal()
    {
        Debug.Log("Borrar");
        if (Desplegador)
        {
            Desplegador.GetComponent<MAS_DespliegueCompleto>().deleteMAS(codigo);
        }
    }

    public void changeScene()
    {
        Debug.Log("Me voy a " + scene);
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
    }

    public void closeApp()
    {
        Application.Quit();
    }

    public void doAction()
    {
        // An action that matches no case does nothing, and only doNothing hides the panel itself.
        switch (action)
        {
            case "closeApp":
                Debug.Log("Adioos");
                Application.Quit();
                break;
            case "changeScenne":
                changeScene();
                break;
            case "update":
                Debug.Log("Abrir pagina de gestor");
                //actualiza
                Application.OpenURL(urlUpdate);
                // Quits right after opening the page; updateNoQuit below opens the page without
                // quitting.
                Application.Quit();
                //quit
                break;
            case "updateNoQuit":
                Debug.Log("Abrir pagina de gestor");
                Application.OpenURL(urlUpdate);
                break;
            case "deletefromLibreria":
                // Both delete cases pass codigo, which must be set before confirming, and do
                // nothing if the matching reference is unassigned.
                deleteMASFromLibreria();
                break;
            case "deleteFromLocal":
                deleteMASFromLocal();
                break;
            case "doNothing":
                //Nada
                Debug.Log("No hacer nada");
                Message.SetActive(false);
                break;
        }
    }

    void Update()
    {
        
    }
}
