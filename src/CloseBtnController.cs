/*
 * Drives the shared message panel for closing the app: asking for confirmation, showing a closing
 * notice and quitting.
 */
using UnityEngine;

public class CloseBtnController : MonoBehaviour
{
    public GameObject Message;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void click()
    {
        Message.SetActive(true);
        Message.GetComponent<GestorMessageController>().textoMessage.text = "¿Desea cerrar la aplicacion?";
        // Only the text and action name are set here; the panel's buttons are left as they were.
        Message.GetComponent<GestorMessageController>().action = "closeApp";
    }

    /// <summary>
    /// Hides all three panel buttons so the notice cannot be dismissed or confirmed.
    /// </summary>
    public void messageCerrando() {
        Message.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(false);
        Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(false);
        Message.GetComponent<GestorMessageController>().ButtonClose.SetActive(false);
        Message.GetComponent<GestorMessageController>().textoMessage.text = "Cerrando app...";
    }

    public void cerrar() {
        Debug.Log("Adioos");
        Application.Quit();
    }
}
