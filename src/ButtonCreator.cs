/*
 * Adds a labeled button that switches to a named scene by cloning a template button into a
 * container.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCreator : MonoBehaviour
{
    public Transform rootContainer;
    public Button button;

    public void createButton(string texto, string escena)
    {
        // The template itself is edited before cloning, so each clone copies the label and scene
        // just set, and the template keeps the most recent values.
        button.GetComponentInChildren<Text>().text = texto;
        button.GetComponent<ChangeScene>().scene = escena;
        GameObject uiButton = Instantiate(button.gameObject);
        uiButton.SetActive(true);
        uiButton.transform.SetParent(rootContainer);
        Debug.Log("Creado" + uiButton.name);
    }
}
