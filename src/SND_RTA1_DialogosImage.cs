/*
 * Steps through slides, shown as sprites or as strings depending on dialogoImage, with forward and
 * back buttons and an autoplay toggle. indice is the shared position: avanzar and retroceder move
 * it and clamp it to 0..cantDialogos-1. They also update which buttons are interactable and show
 * the matching entry, and reaching the last slide reveals btnSiguiente. A coroutine started in
 * Start wakes every timeBetweenDialog seconds and calls avanzar while autodiapo is true.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using TMPro;

public class SND_RTA1_DialogosImage : MonoBehaviour
{
    public List<Sprite> dialogosIMG = new List<Sprite>();
    public List<string> dialogosTXT = new List<string>();



    public Image dialogoIMG;
    public TextMeshProUGUI dialogoTXT;

    public int indice;
    public bool autodiapo = true;
    public float timeBetweenDialog = 4.45f;

    public Sprite play;
    public Sprite pause;

    public bool dialogoImage;

    public GameObject btnPlay;
    public GameObject btnAvanzar;
    public GameObject btnRetroceder;
    public GameObject btnSiguiente;

    /// <summary>
    /// Must not exceed the length of the list in use, since indices up to cantDialogos-1 are read.
    /// </summary>
    public int cantDialogos;

    public void Start()
    {
        // The first automatic advance comes after timeBetweenDialog seconds. The one loop runs while
        // autoplay is off too, so a resume picks it up.
        StartCoroutine(nextDialog(timeBetweenDialog));
        btnSiguiente.SetActive(false);

        if (dialogoImage)
        {
            dialogoIMG.overrideSprite = dialogosIMG[0];
        }
        else
        {
            dialogoTXT.text = dialogosTXT[0];
        }
    }

    public void botonPlay()
    {
        bool val = true;
        // Flips autodiapo; the button shows pause while autoplay runs and play while it is
        // stopped.
        switch (autodiapo)
        {
            case false:
                autodiapo = val;
                btnPlay.GetComponent<Image>().sprite = pause;
                break;
            default:
                autodiapo = !val;
                btnPlay.GetComponent<Image>().sprite = play;
                break;
        }
        
    }
    public void avanzar()
    {

        indice++;

        // With cantDialogos = 5, moving from 3 to 4 disables forward and shows btnSiguiente.
        // Further calls keep indice at 4.
        if (indice < cantDialogos-1) // Si indice es menor que la cantidad de elementos
        {            
            btnAvanzar.GetComponent<Button>().interactable = true;
        }
        else
        {
            btnAvanzar.GetComponent<Button>().interactable = false;
            Debug.Log("Maximo " + indice);
            indice = cantDialogos-1;
            btnSiguiente.SetActive(true);
        }

        Debug.Log("Asingar sprite ["+indice+"] avanzar");
        if (dialogoImage)
        {
            dialogoIMG.overrideSprite = dialogosIMG[indice];
        }
        else
        {
            dialogoTXT.text = dialogosTXT[indice];
        }

        btnRetroceder.GetComponent<Button>().interactable = true;
    }


    public void retroceder()
    {
        indice--;
        // Moving from 1 to 0 disables back, and further calls keep indice at 0.
        if (indice > 0) {
            btnRetroceder.GetComponent<Button>().interactable = true;
        }else{
            btnRetroceder.GetComponent<Button>().interactable = false;
            Debug.Log("Minimo " + indice);
            indice = 0;
        }

        Debug.Log("Asingar sprite [" + indice + "] retroceder");
        if (dialogoImage)
        {
            dialogoIMG.overrideSprite = dialogosIMG[indice];
        }
        else
        {
            dialogoTXT.text = dialogosTXT[indice];
        }

        btnAvanzar.GetComponent<Button>().interactable = true;

    }

    public IEnumerator nextDialog(float time)
    {
        yield return new WaitForSeconds(time);

        if (autodiapo)
        {
            avanzar();
        }
        // Each run schedules the next. Once the last slide is reached, autoplay keeps calling
        // avanzar, which keeps indice at the end.
        StartCoroutine(nextDialog(timeBetweenDialog));
    }
}
