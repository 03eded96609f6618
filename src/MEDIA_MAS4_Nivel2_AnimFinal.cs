/*
 * Steps a sequence of screen frames forward and back, where each frame is a list of scene objects
 * switched on together while every other collected object is switched off. Start launches Init,
 * which waits briefly, looks up the objects by name, groups them into sixteen frames in objs and
 * shows the frame at parteActual. SiguienteAnteriorPantalla moves parteActual by one and toggles
 * the back button around frame 0. On reaching the last frame it asks changeSceneManager for the
 * main menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS4_Nivel2_AnimFinal : MonoBehaviour
{
    /// <summary>
    /// Frames in display order, which Init fills with 16 lists (indices 0 to 15). One object can
    /// sit in several frames, such as Image_cuadroTexto or Image_Alice, so the same instance is
    /// hidden and then shown again between frames.
    /// </summary>
    public List<List<GameObject>> objs = new List<List<GameObject>>();

    [SerializeField]
    private Sprite spriteFondo_01;
    [SerializeField]
    private Sprite spriteFondo_02;
    [SerializeField]
    private Image imagenFondo;

    [SerializeField]
    private Button btnAdelantar;
    [SerializeField]
    private Button btnRetroceder;

    [SerializeField]
    private ChangeScene changeSceneManager;

    /// <summary>
    /// Index of the frame on screen. Init shows whatever value it holds at that moment, so an
    /// Inspector value picks the starting frame. Navigation never moves it below 0 or above ultima.
    /// </summary>
    public int parteActual;
    const int ultima = 15;

    void Start()
    {
        StartCoroutine(Init());

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Goes forward when siguientePantalla is true, otherwise back. Each step hides all frames
    /// before showing the new one, so objects shared by both frames stay visible. Example: from
    /// parteActual 14, a forward call shows frame 15 (only Image_fondoBlanco (1)) and requests
    /// "MEDIA_MAS4_MainMenu". A further forward call at 15 takes the last branch and deactivates
    /// this component's GameObject.
    /// </summary>
    public void SiguienteAnteriorPantalla(bool siguientePantalla)
    {
        if (siguientePantalla && parteActual < ultima)
        {
            ApagarObjetos();
            parteActual += 1;
            foreach (GameObject item in objs[parteActual])
            {
                item.SetActive(true);
            }

            // Frame 1 is the first frame with somewhere to go back to, so the back button is
            // enabled here.
            if (parteActual == 1)
            {
                btnRetroceder.interactable = true;
            }
            if (parteActual == ultima)
            {
                changeSceneManager.changeSceneString("MEDIA_MAS4_MainMenu");

            }

        }
        else if (!siguientePantalla && parteActual > 0)
        {
            ApagarObjetos();
            parteActual -= 1;
            foreach (GameObject item in objs[parteActual])
            {
                item.SetActive(true);
            }

            // Frame 0 has nothing earlier, so going back is disabled.
            if (parteActual == 0)
            {
                btnRetroceder.interactable = false;
            }
        }
        else if (siguientePantalla && parteActual == ultima)
        {
            gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Deactivates every object in every frame, not only the current one, so no earlier frame can
    /// stay visible whatever the previous index was. Objects listed in several frames are just
    /// deactivated more than once.
    /// </summary>
    private void ApagarObjetos()
    {
        foreach (List<GameObject> sub in objs)
        {
            foreach (GameObject objeto in sub)
            {
                objeto.SetActive(false);
            }
        }
    }

    /// <summary>
    /// GameObject.Find only returns active objects, so every lookup runs before ApagarObjetos hides
    /// anything. Each named object must exist and be active at that moment, otherwise its entry is
    /// null.
    /// </summary>
    IEnumerator Init()
    {
        yield return new WaitForSeconds(0.01f);

        List<GameObject> lista_1 = new List<GameObject>();
        lista_1.Add(GameObject.Find("Image_Alice"));
        lista_1.Add(GameObject.Find("Image_Oruga"));
        lista_1.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_1.Add(GameObject.Find("final_texto_alicia_01"));
        objs.Add(lista_1);

        List<GameObject> lista_2 = new List<GameObject>();
        lista_2.Add(GameObject.Find("Image_cuadroTexto"));
        lista_2.Add(GameObject.Find("texto_imagen_01"));
        objs.Add(lista_2);

        List<GameObject> lista_3 = new List<GameObject>();
        lista_3.Add(GameObject.Find("Image_fondoOscuro (1)"));
        lista_3.Add(GameObject.Find("Image_AnimFinal_01"));
        objs.Add(lista_3);

        List<GameObject> lista_4 = new List<GameObject>();
        lista_4.Add(GameObject.Find("Image_cuadroTexto"));
        lista_4.Add(GameObject.Find("texto_imagen_02"));
        objs.Add(lista_4);

        List<GameObject> lista_5 = new List<GameObject>();
        lista_5.Add(GameObject.Find("Image_fondoOscuro (1)"));
        lista_5.Add(GameObject.Find("Image_AnimFinal_02"));
        objs.Add(lista_5);

        List<GameObject> lista_6 = new List<GameObject>();
        lista_6.Add(GameObject.Find("Image_cuadroTexto"));
        lista_6.Add(GameObject.Find("texto_imagen_03"));
        objs.Add(lista_6);

        List<GameObject> lista_7 = new List<GameObject>();
        lista_7.Add(GameObject.Find("Image_fondoOscuro (1)"));
        lista_7.Add(GameObject.Find("Image_AnimFinal_03"));
        objs.Add(lista_7);

        List<GameObject> lista_8 = new List<GameObject>();
        lista_8.Add(GameObject.Find("Image_cuadroTexto"));
        lista_8.Add(GameObject.Find("texto_imagen_04"));
        objs.Add(lista_8);

        List<GameObject> lista_9 = new List<GameObject>();
        lista_9.Add(GameObject.Find("Image_fondoOscuro (1)"));
        lista_9.Add(GameObject.Find("Image_AnimFinal_04"));
        objs.Add(lista_9);

        List<GameObject> lista_10 = new List<GameObject>();
        lista_10.Add(GameObject.Find("Image_cuadroTexto"));
        lista_10.Add(GameObject.Find("Image_iconoGestionClase (1)"));
        lista_10.Add(GameObject.Find("texto_imagen_05"));
        objs.Add(lista_10);

        List<GameObject> lista_11 = new List<GameObject>();
        lista_11.Add(GameObject.Find("Image_fondoBlanco (1)"));
        lista_11.Add(GameObject.Find("Image_iconoGestionClase (1)"));
        lista_11.Add(GameObject.Find("Image_AnimFinal_05"));
        objs.Add(lista_11);


        List<GameObject> lista_12 = new List<GameObject>();
        lista_12.Add(GameObject.Find("Image_Alice"));
        lista_12.Add(GameObject.Find("Image_Oruga"));
        lista_12.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_12.Add(GameObject.Find("final_texto_oruga_02"));
        objs.Add(lista_12);

        List<GameObject> lista_13 = new List<GameObject>();
        lista_13.Add(GameObject.Find("Image_Alice"));
        lista_13.Add(GameObject.Find("Image_Oruga"));
        lista_13.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_13.Add(GameObject.Find("final_texto_alicia_02"));
        objs.Add(lista_13);

        List<GameObject> lista_14 = new List<GameObject>();
        lista_14.Add(GameObject.Find("Image_cuadroTexto"));
        lista_14.Add(GameObject.Find("Image_iconoGestionClase (1)"));
        lista_14.Add(GameObject.Find("texto_imagen_06"));
        objs.Add(lista_14);

        List<GameObject> lista_15 = new List<GameObject>();
        lista_15.Add(GameObject.Find("Image_fondoBlanco (1)"));
        lista_15.Add(GameObject.Find("Image_iconoGestionClase (1)"));
        lista_15.Add(GameObject.Find("Image_AnimFinal_06"));
        objs.Add(lista_15);
        
        List<GameObject> lista_16 = new List<GameObject>();
        lista_16.Add(GameObject.Find("Image_fondoBlanco (1)"));
        objs.Add(lista_16);


        // Hides everything collected, then shows only the starting frame.
        ApagarObjetos();

        foreach (GameObject item in objs[parteActual])
        {
            item.SetActive(true);
        }
    }





}
