/*
 * A toggle button for one curricular axis that swaps between pressed and unpressed sprites.
 * Pressing it asks the parent EjesCurricularesController to show only boxes whose axis equals
 * titulo. Releasing it shows every box again. set changes the state without filtering, which the
 * parent uses to clear the other buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EjeCurricular : MonoBehaviour
{
    public string eje;
    public string titulo;
    public Sprite sprPresionado;
    public Sprite sprNoPresionado;
    public GameObject ConjuntoEjes;
    public TextMeshProUGUI Letra;
    public TextMeshProUGUI Titulo;
    public TextMeshProUGUI Cantidad;
    public bool presionado;

    public void Change()
    {
        // The sprite is updated before desplegarunico runs, because desplegarunico unpresses only
        // the other buttons and leaves this one as set here.
        switch (presionado)
        {
            case true:
                presionado = false;
                ConjuntoEjes.GetComponent<EjesCurricularesController>().setalrecuadros(true);
                check();
                break;
            case false:
                presionado = true;
                check();
                ConjuntoEjes.GetComponent<EjesCurricularesController>().desplegarunico(titulo);
                break;
        }

    }

    /// <summary>
    /// Changes only the state and the sprite; the box list is not filtered.
    /// </summary>
    public void set(bool value)
    {
        presionado = value;
        check();
    }
    public void check()
    {
        switch (presionado)
        {
            case true:
                gameObject.GetComponent<Image>().sprite = sprPresionado;
                break;
            case false:
                gameObject.GetComponent<Image>().sprite = sprNoPresionado;
                break;
        }
    }
}
