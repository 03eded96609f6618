/*
 * Runs an introductory slideshow of 25 frames. Each frame is a list of scene objects that are
 * switched on together while all other collected objects are switched off. Start launches Init,
 * which after a delay looks the objects up by name, fills objs in display order and shows the
 * frame at parteActual. SiguienteAnteriorPantalla then moves one frame at a time and toggles the
 * back button around frame 0. A forward step at the last frame deactivates the whole object.
 * Unlike MEDIA_MAS4_Nivel2_AnimFinal, it never changes scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS4_Nivel2_AnimInicial : MonoBehaviour
{
    /// <summary>
    /// Frames in display order, 25 lists built by Init. Dialogue frames hold four objects:
    /// Image_Alice, Image_Oruga, a text box and a text. Picture frames hold a background plus one
    /// image. A shared object is the same instance in every frame that lists it.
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

    /// <summary>
    /// Index of the visible frame. Its value when Init finishes picks the first frame shown, and
    /// navigation moves it one step at a time.
    /// </summary>
    public int parteActual;
    /// <summary>
    /// The last valid index into objs. Init adds 25 lists, indices 0 to 24.
    /// </summary>
    const int ultima = 24;

    void Start()
    {
        StartCoroutine(Init());

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Moves forward when siguientePantalla is true, back when false. Reaching 24 only shows
    /// lista_24, and no scene is loaded. Example: going back from 1 to 0 shows lista_00 again and
    /// disables the back button.
    /// </summary>
    public void SiguienteAnteriorPantalla(bool siguientePantalla)
    {
        // Nothing to show until Init has collected the frames.
        if (objs.Count == 0) return;
        // Forward stops at ultima (24). There the third branch hides this whole object instead of
        // changing frames.
        if (siguientePantalla && parteActual < ultima)
        {
            // Everything is hidden before the index moves, so the outgoing frame disappears even
            // when the new frame shares none of its objects.
            ApagarObjetos();
            parteActual += 1;
            foreach (GameObject item in objs[parteActual])
            {
                item.SetActive(true);
            }

            // The first step off frame 0 makes going back possible again.
            if (parteActual == 1)
            {
                btnRetroceder.interactable = true;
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

            // Back at the first frame there is nothing earlier to show.
            if (parteActual == 0)
            {
                btnRetroceder.interactable = false;
            }
        }
        else if (siguientePantalla && parteActual == ultima)
        {
            // Deactivates the GameObject that holds this component. objs and parteActual keep
            // their values, and Start runs only once per component, so reactivating it does not
            // rebuild the frames.
            gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Turns off every object of all 25 frames regardless of parteActual, so callers never need to
    /// know which frame was showing. Shared objects are switched off repeatedly with no further
    /// effect.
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
    /// Builds objs once, in display order, then shows the starting frame. GameObject.Find sees only
    /// active objects, so every named object must be active in the scene until these lookups
    /// finish. A misspelled or inactive name is stored as null.
    /// </summary>
    IEnumerator Init()
    {
        // The lookups wait 0.4 seconds; navigation called before then does nothing.
        yield return new WaitForSeconds(0.4f);

        // Index 0 is the frame shown on entry when parteActual is 0. The back button keeps
        // whatever state the scene gave it.
        List<GameObject> lista_00 = new List<GameObject>();
        lista_00.Add(GameObject.Find("Image_Alice"));
        lista_00.Add(GameObject.Find("Image_Oruga"));
        lista_00.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_00.Add(GameObject.Find("texto_oruga_01"));
        objs.Add(lista_00);

        List<GameObject> lista_01 = new List<GameObject>();
        lista_01.Add(GameObject.Find("Image_Alice"));
        lista_01.Add(GameObject.Find("Image_Oruga"));
        lista_01.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_01.Add(GameObject.Find("texto_alicia_01"));
        objs.Add(lista_01);

        List<GameObject> lista_02 = new List<GameObject>();
        lista_02.Add(GameObject.Find("Image_Alice"));
        lista_02.Add(GameObject.Find("Image_Oruga"));
        lista_02.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_02.Add(GameObject.Find("texto_oruga_02"));
        objs.Add(lista_02);

        // Picture frames replace the characters with Image_fondoOscuro plus one image.
        List<GameObject> lista_03 = new List<GameObject>();
        lista_03.Add(GameObject.Find("Image_fondoOscuro"));
        lista_03.Add(GameObject.Find("Image_arbol_01"));
        objs.Add(lista_03);

        List<GameObject> lista_04 = new List<GameObject>();
        lista_04.Add(GameObject.Find("Image_Alice"));
        lista_04.Add(GameObject.Find("Image_Oruga"));
        lista_04.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_04.Add(GameObject.Find("texto_alicia_02"));
        objs.Add(lista_04);

        List<GameObject> lista_05 = new List<GameObject>();
        lista_05.Add(GameObject.Find("Image_Alice"));
        lista_05.Add(GameObject.Find("Image_Oruga"));
        lista_05.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_05.Add(GameObject.Find("texto_oruga_03"));
        objs.Add(lista_05);

        List<GameObject> lista_06 = new List<GameObject>();
        lista_06.Add(GameObject.Find("Image_Alice"));
        lista_06.Add(GameObject.Find("Image_Oruga"));
        lista_06.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_06.Add(GameObject.Find("texto_oruga_04"));
        objs.Add(lista_06);

        List<GameObject> lista_07 = new List<GameObject>();
        lista_07.Add(GameObject.Find("Image_fondoOscuro"));
        lista_07.Add(GameObject.Find("Image_laberinto_01"));
        objs.Add(lista_07);

        List<GameObject> lista_08 = new List<GameObject>();
        lista_08.Add(GameObject.Find("Image_Alice"));
        lista_08.Add(GameObject.Find("Image_Oruga"));
        lista_08.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_08.Add(GameObject.Find("texto_oruga_05"));
        objs.Add(lista_08);

        List<GameObject> lista_09 = new List<GameObject>();
        lista_09.Add(GameObject.Find("Image_fondoOscuro"));
        lista_09.Add(GameObject.Find("Image_laberinto_02"));
        objs.Add(lista_09);

        List<GameObject> lista_10 = new List<GameObject>();
        lista_10.Add(GameObject.Find("Image_Alice"));
        lista_10.Add(GameObject.Find("Image_Oruga"));
        lista_10.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_10.Add(GameObject.Find("texto_alicia_03"));
        objs.Add(lista_10);

        List<GameObject> lista_11 = new List<GameObject>();
        lista_11.Add(GameObject.Find("Image_Alice"));
        lista_11.Add(GameObject.Find("Image_Oruga"));
        lista_11.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_11.Add(GameObject.Find("texto_oruga_06"));
        objs.Add(lista_11);

        // The frame repeats Image_laberinto_02.
        List<GameObject> lista_12 = new List<GameObject>();
        lista_12.Add(GameObject.Find("Image_fondoOscuro"));
        lista_12.Add(GameObject.Find("Image_laberinto_02"));
        objs.Add(lista_12);

        List<GameObject> lista_13 = new List<GameObject>();
        lista_13.Add(GameObject.Find("Image_Alice"));
        lista_13.Add(GameObject.Find("Image_Oruga"));
        lista_13.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_13.Add(GameObject.Find("texto_oruga_07"));
        objs.Add(lista_13);

        List<GameObject> lista_14 = new List<GameObject>();
        lista_14.Add(GameObject.Find("Image_Alice"));
        lista_14.Add(GameObject.Find("Image_Oruga"));
        lista_14.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_14.Add(GameObject.Find("texto_alicia_04"));
        objs.Add(lista_14);

        List<GameObject> lista_15 = new List<GameObject>();
        lista_15.Add(GameObject.Find("Image_fondoOscuro"));
        lista_15.Add(GameObject.Find("Image_laberinto_03"));
        objs.Add(lista_15);

        List<GameObject> lista_16 = new List<GameObject>();
        lista_16.Add(GameObject.Find("Image_Alice"));
        lista_16.Add(GameObject.Find("Image_Oruga"));
        lista_16.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_16.Add(GameObject.Find("texto_oruga_08"));
        objs.Add(lista_16);

        List<GameObject> lista_17 = new List<GameObject>();
        lista_17.Add(GameObject.Find("Image_fondoOscuro"));
        lista_17.Add(GameObject.Find("Image_laberinto_04"));
        objs.Add(lista_17);

        List<GameObject> lista_18 = new List<GameObject>();
        lista_18.Add(GameObject.Find("Image_Alice"));
        lista_18.Add(GameObject.Find("Image_Oruga"));
        lista_18.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_18.Add(GameObject.Find("texto_oruga_09"));
        objs.Add(lista_18);

        List<GameObject> lista_19 = new List<GameObject>();
        lista_19.Add(GameObject.Find("Image_fondoOscuro"));
        lista_19.Add(GameObject.Find("Image_laberinto_05"));
        objs.Add(lista_19);

        List<GameObject> lista_20 = new List<GameObject>();
        lista_20.Add(GameObject.Find("Image_Alice"));
        lista_20.Add(GameObject.Find("Image_Oruga"));
        lista_20.Add(GameObject.Find("Image_CuadroTextoOruga"));
        lista_20.Add(GameObject.Find("texto_oruga_10"));
        objs.Add(lista_20);

        List<GameObject> lista_21 = new List<GameObject>();
        lista_21.Add(GameObject.Find("Image_Alice"));
        lista_21.Add(GameObject.Find("Image_Oruga"));
        lista_21.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        lista_21.Add(GameObject.Find("texto_alicia_05"));
        objs.Add(lista_21);

        List<GameObject> lista_22 = new List<GameObject>();
        lista_22.Add(GameObject.Find("Image_fondoOscuro"));
        lista_22.Add(GameObject.Find("Image_laberinto_06"));
        objs.Add(lista_22);

        // Frame 24 keeps three of frame 23's objects, added in a different order. The order inside
        // a frame does not matter, because all of them are activated together.
        List<GameObject> lista_23 = new List<GameObject>();
        lista_23.Add(GameObject.Find("Image_fondoBlanco"));
        lista_23.Add(GameObject.Find("Image_cuadroTextoGestion"));
        lista_23.Add(GameObject.Find("texto_gestionDeClase_01"));
        lista_23.Add(GameObject.Find("Image_iconoGestionClase"));
        lista_23.Add(GameObject.Find("Image_laberinto_07"));
        objs.Add(lista_23);

        List<GameObject> lista_24 = new List<GameObject>();
        lista_24.Add(GameObject.Find("Image_fondoBlanco"));
        lista_24.Add(GameObject.Find("Image_laberinto_07"));
        lista_24.Add(GameObject.Find("Image_iconoGestionClase"));
        objs.Add(lista_24);

        // This hide has to come after the last lookup, because Find would no longer see the
        // objects it deactivates.
        ApagarObjetos();

        // Shows frame parteActual, which is lista_00 with the default 0.
        foreach (GameObject item in objs[parteActual])
        {
            item.SetActive(true);
        }
    }





}
