/*
 * Keeps the chosen character in static fields that outlive scene loads, then swaps the
 * character-selection canvas for the main-menu logo and UI. ElegirPersonaje stores 1 or 2, sets
 * the chosen flag even for any other index, then starts a coroutine that waits 0.3 seconds, hides
 * the canvas found by name and activates the two serialized objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SND_MAS2_ControllerPersonajeElegido : MonoBehaviour
{
    public static SND_MAS2_ControllerPersonajeElegido instance;
    public static byte personajeElegido; //0: Sin elegir; 1 : Robin; 2: Batman
    public static bool personajesYaFueronElegidos;

    GameObject parentSeleccionPersonaje;

    [SerializeField] GameObject imagenLogo;
    [SerializeField] GameObject canvasUI;

    void Start()
    {
        // The first instance registers itself as the static instance, a later copy is destroyed,
        // and the object is kept across scene loads.
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);
        DontDestroyOnLoad(gameObject);

        // Half a second later Init looks up the selection parent by name; when it is absent only a
        // warning is logged.
        Invoke("Init", 0.5f);
    }

    void Init()
    {
        if (GameObject.Find("parentSeleccionPersonaje"))
        {
            parentSeleccionPersonaje = GameObject.Find("parentSeleccionPersonaje");
        }
        else
        {
            Debug.LogWarning("Juego ya fue iniciado");
        }


    }

    public void ElegirPersonaje(int indexPersonaje)
    {
        switch (indexPersonaje)
        {
            case 1:
                personajeElegido = 1;
                break;

            case 2:
                personajeElegido = 2;
                break;

            default:
                Debug.LogError("ERROR AL ELEGIR PERSONAJE");
                break;
        }

        personajesYaFueronElegidos = true;


        IrAMainMenu();


    }

    void IrAMainMenu()
    {
        StartCoroutine(ApagarCanvasSelectPersonajes());
        
    }

    IEnumerator ApagarCanvasSelectPersonajes()
    {
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("Canvas_SeleccionPersonaje").SetActive(false);
        PrenderObjetosMainMenu();
    }

    void PrenderObjetosMainMenu()
    {
        imagenLogo.SetActive(true);
        canvasUI.SetActive(true);

        imagenLogo = null;
        canvasUI = null;
    }
}
