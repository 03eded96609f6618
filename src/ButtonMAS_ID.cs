/*
 * Forwards add, update and delete actions for one resource id to a JsonWebReader component.
 * Deletion first asks for confirmation through a shared message panel, handing it the id, code,
 * target object and an action name. If no panel is assigned, the resource is deleted at once.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ButtonMAS_ID : MonoBehaviour
{
    public int id;
    public string codigo;
    public GameObject JsonWebReader;
    public GameObject Message;
    public void Start()
    {
    }

    public void saveMAS()
    {
        Debug.Log("AÑADIR");
        // Requires JsonWebReader to hold a JsonWebReader component; the id is passed through
        // unchanged.
        this.JsonWebReader.GetComponent<JsonWebReader>().add(id);
    }

    public void updateMAS()
    {
        Debug.Log("Updatear");
        this.JsonWebReader.GetComponent<JsonWebReader>().update(id);
    }

    public void deleteMAS()
    {
        Debug.Log("Borrar");
        // The panel's confirm and cancel buttons are shown and made clickable, because other
        // callers of the same panel can hide them.
        if (Message)
        {
            Message.SetActive(true);
            Message.GetComponent<GestorMessageController>().textoMessage.text = "¿Esta seguro que desea eliminar este recurso? (Puede volver a instalarlo)";
            Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable = true;
            Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable = true;
            Message.GetComponent<GestorMessageController>().JsonWebReader = this.JsonWebReader;
            Message.GetComponent<GestorMessageController>().id = id;
            Message.GetComponent<GestorMessageController>().codigo = codigo;
            // Default action for boxes whose target has a JsonWebReader; it is overwritten just
            // below otherwise.
            Message.GetComponent<GestorMessageController>().action = "deletefromLibreria";
            // A box of the installed list is deleted through the message's installed-list route.
            if (!this.JsonWebReader.GetComponent<JsonWebReader>())
            {
                Message.GetComponent<GestorMessageController>().Desplegador = this.JsonWebReader;
                Message.GetComponent<GestorMessageController>().action = "deleteFromLocal";
            }
        }
        else
        {
            Debug.Log("No se encontro mensaje pero borrare igual");
            // Without a panel there is no confirmation step, and the target is expected to carry
            // MAS_DespliegueCompleto, which deletes by code.
            this.JsonWebReader.GetComponent<MAS_DespliegueCompleto>().deleteMAS(codigo);
        }
    }
}
