/*
 * Steps through a list of slide sprites shown in one Image, with Avanzar and Retroceder buttons
 * whose interactable state follows the current index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA1_Concluyamos : MonoBehaviour
{
    public List<Sprite> imagenes = new List<Sprite>();
    public int position = 0;
    public Image diapo;

    public GameObject btnAvanzar;
    public GameObject btnRetroceder;

    /// <summary>
    /// From the second-to-last slide or later, jumps to the last slide and disables Avanzar.
    /// Retroceder is enabled either way. imagenes must not be empty.
    /// </summary>
    public void avanzar(){
        if (position < imagenes.Count-2){
            position ++;
            btnRetroceder.GetComponent<Button>().interactable = true;
        }else{
            position = imagenes.Count-1;
            btnAvanzar.GetComponent<Button>().interactable = false;
            btnRetroceder.GetComponent<Button>().interactable = true;
        }

        diapo.sprite = imagenes[position];
    }
    /// <summary>
    /// Mirrors avanzar: from index 1 or 0 it lands on 0 and disables Retroceder. E.g. with 5
    /// slides, repeated presses from 4 give 3, 2, 1, then 0. imagenes must not be empty.
    /// </summary>
    public void retroceder(){
        if (position > 1){
            position --;
            btnAvanzar.GetComponent<Button>().interactable = true;
        }else{
            position = 0;
            btnRetroceder.GetComponent<Button>().interactable = false;
            btnAvanzar.GetComponent<Button>().interactable = true;
        }

        diapo.sprite = imagenes[position];
    }

    /// <summary>
    /// Only Retroceder is disabled at start; the shown sprite and Avanzar keep their scene
    /// settings.
    /// </summary>
    void Start(){
        Debug.Log("Desactvar retroceder");
        btnRetroceder.GetComponent<Button>().interactable = false;
    }
    void Update(){

    }
}
