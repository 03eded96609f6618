/*
 * Steps through an explanatory slideshow whose slide index selects the two texts from textosSup
 * and textosInf. nextSlide and previousSlide first hide the slide being left with LimpiarCaso,
 * then set up the new one with AccionesCaso. Slides 1 and 5 run the contar coroutine, which
 * reveals a list of tachas one every 1.25 s; slide 1 also shows a count text per tacha and runs
 * once, while slide 5 repeats until left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SND_RTA1_Sistematiza : MonoBehaviour
{


    public List<string> textosSup = new List<string>();
    public List<string> textosInf = new List<string>();

    /// <summary>
    /// textosSup.Count sets the number of slides; textosInf needs at least as many entries.
    /// </summary>
    public int slide;

    public TextMeshProUGUI TextoSup;
    public TextMeshProUGUI TextoInf;

    public List<GameObject> ElementosSlide0;
    public List<GameObject> ElementosSlide1;
    public List<GameObject> ElementosSlide2;
    public List<GameObject> ElementosSlide3;
    public List<GameObject> ElementosSlide4;
    public List<GameObject> ElementosSlide5;
    public List<GameObject> ElementosSlide6;

    public List<GameObject> Tachas1;
    public List<GameObject> Tachas2;
    public List<string> textos;
    public GameObject dialogoKid;
    public TextMeshProUGUI TextoConteo;
    /// <summary>
    /// LimpiarCaso sets this false when slide 1 or 5 is left, and contar stops at its next check.
    /// </summary>
    public bool contando;

    public GameObject btnSiguiente;
    public GameObject btnAnterior;
    void Start()
    {
        setText(slide);
        activateObjects(ElementosSlide1,false);
        activateObjects(ElementosSlide2, false);
        activateObjects(ElementosSlide3, false);
        activateObjects(ElementosSlide4, false);
        btnAnterior.GetComponent<Button>().interactable = false;
    }
    public void nextSlide()
    {
        // At the last slide nothing changes; the else only holds slide at the last index.
        if(slide < textosSup.Count-1)
        {
            slide++;
            UnityEngine.Debug.Log("Slide "+slide);
            LimpiarCaso(slide-1);
            setText(slide);
            AccionesCaso(slide);
        }
        else
        {
            slide = textosSup.Count-1;
        }
    }
    public void previousSlide()
    {
        if (slide > 0)
        {
            slide--;
            UnityEngine.Debug.Log("Slide " + slide);
            LimpiarCaso(slide+1);
            setText(slide);
            AccionesCaso(slide);
        }
        else
        {
            slide = 0;
        }
    }
    public void setText(int indice)
    {
        // Reads the slide field, not indice; every caller passes slide, so both agree.
        TextoSup.text = textosSup[slide];
        TextoInf.text = textosInf[slide];
    }
    public void LimpiarCaso(int indice)
    {
        switch (indice)
        {
            case 0:
                activateObjects(ElementosSlide0,false);
                btnAnterior.GetComponent<Button>().interactable = true;
                break;
            case 1:
                activateObjects(ElementosSlide1, false);
                contando = false;
                StopAllCoroutines();
                break;
            case 2:
                activateObjects(ElementosSlide2,false);
                break;
            case 3:
                activateObjects(ElementosSlide3,false);
                break;
            case 4:
                // Slide 4 uses ElementosSlide5 and slide 5 uses ElementosSlide4, in both
                // LimpiarCaso and AccionesCaso.
                activateObjects(ElementosSlide5,false);
                break;
            case 5:
                activateObjects(ElementosSlide4,false);
                activateObjects(Tachas2, false);
                contando = false;
                StopAllCoroutines();
                break;
            case 6:
                activateObjects(ElementosSlide6, false);
                btnSiguiente.GetComponent<Button>().interactable = true;
                break;
        }
    }
    public void AccionesCaso(int indice)
    {
        switch (indice)
        {
            case 0:
                btnAnterior.GetComponent<Button>().interactable = false;
                activateObjects(ElementosSlide0,true);
                break;
            case 1:
                activateObjects(ElementosSlide1,true);
                contando = true;
                TextoConteo.text = "";
                activateObjects(Tachas1,true);
                dialogoKid.SetActive(true);
                StartCoroutine(contar(Tachas1, 1.25f, true, false));
                break;
            case 2:
                activateObjects(ElementosSlide2,true);
                dialogoKid.SetActive(false);
                break;
            case 3:
                activateObjects(ElementosSlide3,true);
                break;
            case 4:
                activateObjects(ElementosSlide5,true);
                break;
            case 5:
                activateObjects(ElementosSlide4,true);
                contando = true;
                activateObjects(Tachas2, false);
                StartCoroutine(contar(Tachas2, 1.25f, false, true));
                break;
            case 6:
                activateObjects(ElementosSlide6, true);
                btnSiguiente.GetComponent<Button>().interactable = false;
                break;
        }
    }
    public void activateObjects(List<GameObject> list, bool value)
    {
        foreach (GameObject objeto in list)
        {
            objeto.SetActive(value);
        }
    }
    /// <summary>
    /// Hides all tachas, waits, then shows them one at a time; with textoContar, textos needs an
    /// entry per tacha. A pass over n tachas takes (n + 1) × time, e.g. 6.25 s for 4 tachas at 1.25
    /// s.
    /// </summary>
    public IEnumerator contar(List<GameObject> tachas ,float time, bool textoContar, bool Continue)
    {
        activateObjects(tachas,false);
        yield return new WaitForSeconds(time);
        int i = 0;
        TextoConteo.text = "";
        foreach (GameObject tacha in tachas)
        {
            if (!contando)
                break;
            
            if (textoContar)
                TextoConteo.text = textos[i];
            tacha.SetActive(true);
            i++;
            yield return new WaitForSeconds(time);
        }
        // Continue is true only for slide 5, so only that count repeats.
        if (contando & Continue)
        {
            TextoConteo.text = "";
            // Starts a new coroutine rather than looping in place; LimpiarCaso stops the chain
            // when the slide is left.
            StartCoroutine(contar(tachas, time, textoContar, true));
        }
            

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
