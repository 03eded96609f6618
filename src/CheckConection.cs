/*
 * Polls a fixed web address and shows online or offline UI to match. loadURL sets the conection
 * flag from the request result, waits 4.24 seconds and calls checkConection, which starts the next
 * request. This keeps the loop running for as long as the object lives. Update applies the flag on
 * every frame: it toggles the two indicator objects, sets the status text and copies the state
 * into GestorManagerController.internet on ManagerGestor when that object exists.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class CheckConection : MonoBehaviour
{
    public GameObject ticket;
    public GameObject NoTicket;
    public TextMeshProUGUI conectado;
    public GameObject Manager;
    public bool conection;
    // Start is called before the first frame update
    void Start()
    {
        Manager = GameObject.Find("ManagerGestor");
        checkConection();
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplying the state every frame means the UI follows the flag within one frame of a
        // request finishing.
        if (conection == false)
        {
            ticket.SetActive(false);
            NoTicket.SetActive(true);
            conectado.text = "NO Conectado";
            if (Manager)
            {
                Manager.GetComponent<GestorManagerController>().internet = false;
            }
        }
        else
        {
            ticket.SetActive(true);
            NoTicket.SetActive(false);
            conectado.text = "Conectado";
            if (Manager)
            {
                Manager.GetComponent<GestorManagerController>().internet = true;
            }
        }
    }
    /// <summary>
    /// The coroutine has only just started at this point, so the branch below uses the flag from
    /// the previous request. On the first call that is the field's default, false.
    /// </summary>
    public void checkConection()
    {
        StartCoroutine(loadURL("https://static.example"));
        if (conection == false)
        {
            ticket.SetActive(false);
            NoTicket.SetActive(true);
            conectado.text = "NO Conectado";
            if (Manager)
            {
                Manager.GetComponent<GestorManagerController>().internet = false;
            }
        }
        else
        {
            ticket.SetActive(true);
            NoTicket.SetActive(false);
            conectado.text = "Conectado";
            if (Manager)
            {
                Manager.GetComponent<GestorManagerController>().internet = true;
            }
        }
    }
    public IEnumerator loadURL(string url)
    {
        UnityWebRequest page = new UnityWebRequest(url);
        page.downloadHandler = new DownloadHandlerBuffer();
        yield return page.SendWebRequest();

        // Either a network or HTTP failure counts as offline; any successful response counts as
        // online, whatever its content.
        if (page.isNetworkError || page.isHttpError)
        {
            Debug.Log("NO PUDO CARGARSE EL ARCHIVO JSON " + page.error);
            conection = false;
        }
        else
        {
            conection = true;
        }
        // Each cycle is request time plus 4.24 seconds, and each cycle starts exactly one
        // follow-up request.
        yield return new WaitForSeconds(4.24f);
        checkConection();
    }


}
