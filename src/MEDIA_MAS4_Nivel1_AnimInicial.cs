/*
 * Runs an intro slideshow of ten screens. Init looks up each screen's scene objects by name and
 * stores them as one list per screen in objs. SiguienteAnteriorPantalla, called by the forward and
 * back buttons, hides every stored object and shows only the list at parteActual. Because screens
 * share objects, hiding everything first is what keeps a shared object visible on the next screen.
 * The background sprite changes around the decree screen at index 3, and going forward past the
 * last screen deactivates this GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;


public class MEDIA_MAS4_Nivel1_AnimInicial : MonoBehaviour
{
    [SerializeField] private Sprite spriteFondo_01;
    [SerializeField] private Sprite spriteFondo_02;
    [SerializeField] private Image imagenFondo;
    
    [SerializeField] private Button btnAdelantar;
    [SerializeField] private Button btnRetroceder;
    
    //Va de 0 hasta 9, y apaga o prende los objetos
    public int parteActual = 0;
    /// <summary>
    /// Last valid index into objs. Init adds ten lists (0 to 9), so adding or removing a screen
    /// means changing this value too.
    /// </summary>
    private const int ultima = 9;

    private void Start()
    {
        StartCoroutine(Init());
    }

    private void Update()
    {
        
    }

    //para los botones de adelantar y retroceder
    public void SiguienteAnteriorPantalla(bool siguientePantalla)
    {
        // Nothing to show until Init has collected the screens.
        if (objs.Count == 0) return;
        // Steps forward only while below ultima. Forward on the last screen falls to the final
        // else-if, and back on screen 0 matches no branch and does nothing.
        if (siguientePantalla && parteActual < ultima)
        {
            // Runs before the new screen is enabled because screens share objects such as
            // Image_Alice; enabling first and hiding afterwards would leave those objects off.
            ApagarObjetos();
            
            parteActual++;
            
            foreach (var objAPrender in objs[parteActual])
            {
                
                objAPrender.SetActive(true);
            }

            // Screen 3 is the decree screen and uses the second background, and screen 4 restores
            // the first, so going 2→3 sets spriteFondo_02 and 3→4 sets spriteFondo_01.
            if (parteActual == 3)
            {
                imagenFondo.overrideSprite = spriteFondo_02;
            }
            if (parteActual == 4)
            {
                imagenFondo.overrideSprite = spriteFondo_01;

            }
            // Leaving screen 0 is the only forward step that turns the back button on.
            if (parteActual == 1)
            {
                btnRetroceder.interactable = true;
            }
            
        }
        else if(!siguientePantalla && parteActual > 0)
        {
            ApagarObjetos();

            parteActual--;
            
            foreach (var objAPrender in objs[parteActual])
            {
                
                objAPrender.SetActive(true);
            }
            // Mirrors the forward swaps: 4→3 sets spriteFondo_02 and 3→2 sets spriteFondo_01, so
            // each screen shows the same background whichever way it is reached.
            if (parteActual == 2)
            {
                
                imagenFondo.overrideSprite = spriteFondo_01;
            }
            if (parteActual == 3)
            {
                imagenFondo.overrideSprite = spriteFondo_02;

            }
            // Back is disabled again on screen 0; the parteActual > 0 check above also stops the
            // index from going lower.
            if (parteActual == 0)
            {
                btnRetroceder.interactable = false;
                
            }
           
        }
        else if(siguientePantalla && parteActual == ultima)
        {
            // Forward on screen 9 ends the intro by deactivating the object this component is on.
            gameObject.SetActive(false);
        }
    }

    private void ApagarObjetos()
    {
        foreach (var listaObjs in objs)
        {
            foreach (var obj in listaObjs)
            {
                obj.SetActive(false);
            }
        }
    }
    
    IEnumerator Init()
    {
        // Until this delay ends, objs is empty and the button handler returns early.
        yield return new WaitForSeconds(0.4f);
        
        // GameObject.Find returns only active objects, so these lookups must run while the objects
        // are still active, before ApagarObjetos hides them.
        List<GameObject> parte0 = new List<GameObject>();
        parte0.Add(GameObject.Find("Image_Alice"));
        parte0.Add(GameObject.Find("Image_Oruga"));
        parte0.Add(GameObject.Find("Image_CuadroTextoOruga"));
        parte0.Add(GameObject.Find("texto_oruga_01"));
        objs.Add(parte0);
        
        List<GameObject> parte1 = new List<GameObject>();
        parte1.Add(GameObject.Find("Image_Alice"));
        parte1.Add(GameObject.Find("Image_Oruga"));
        parte1.Add(GameObject.Find("texto_alicia_01"));
        parte1.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        objs.Add(parte1);
        
        List<GameObject> parte2 = new List<GameObject>();
        parte2.Add(GameObject.Find("Image_Alice"));
        parte2.Add(GameObject.Find("Image_Oruga"));
        parte2.Add(GameObject.Find("texto_oruga_02"));
        parte2.Add(GameObject.Find("Image_CuadroTextoOruga"));
        objs.Add(parte2);
        
        //Pantalla de Decreto
        List<GameObject> parte3 = new List<GameObject>();
        parte3.Add(GameObject.Find("text_decreto_reina"));
        objs.Add(parte3);
        
        List<GameObject> parte4 = new List<GameObject>();
        parte4.Add(GameObject.Find("Image_Alice"));
        parte4.Add(GameObject.Find("Image_Oruga"));
        parte4.Add(GameObject.Find("texto_alicia_02"));
        parte4.Add(GameObject.Find("Image_CuadroTextoAlicia"));
        objs.Add(parte4);
        
        List<GameObject> parte5 = new List<GameObject>();
        parte5.Add(GameObject.Find("Image_Alice"));
        parte5.Add(GameObject.Find("Image_Oruga"));
        parte5.Add(GameObject.Find("texto_oruga_03"));
        parte5.Add(GameObject.Find("Image_CuadroTextoOruga"));
        objs.Add(parte5);
        
        List<GameObject> parte6 = new List<GameObject>();
        parte6.Add(GameObject.Find("Image_Alice"));
        parte6.Add(GameObject.Find("Image_Oruga"));
        parte6.Add(GameObject.Find("Image_CuadroTextoOruga"));
        parte6.Add(GameObject.Find("text_acertijo_01"));
        objs.Add(parte6);
        
        List<GameObject> parte7 = new List<GameObject>();
        parte7.Add(GameObject.Find("Image_Alice"));
        parte7.Add(GameObject.Find("Image_Oruga"));
        parte7.Add(GameObject.Find("Image_CuadroTextoOruga"));
        parte7.Add(GameObject.Find("text_acertijo_02"));
        objs.Add(parte7);
        
        List<GameObject> parte8 = new List<GameObject>();
        parte8.Add(GameObject.Find("Image_Alice"));
        parte8.Add(GameObject.Find("Image_Oruga"));
        parte8.Add(GameObject.Find("Image_CuadroTextoOruga"));
        parte8.Add(GameObject.Find("text_acertijo_03"));
        objs.Add(parte8);

        List<GameObject> parte9 = new List<GameObject>();
        parte9.Add(GameObject.Find("Image_Alice_02"));
        parte9.Add(GameObject.Find("Image_CuadroTextoAlicia_02"));
        parte9.Add(GameObject.Find("texto_alicia_03"));
        objs.Add(parte9);

        // Shows the screen at parteActual, which starts at 0 unless it is set in the Inspector.
        ApagarObjetos();
        foreach (var objAPrender in objs[parteActual])
        {
            
            objAPrender.SetActive(true);
        }
    }
    
    //La lista que contiene contiene las listas que contienen los objetos de cada estado, hay un total de 10 estados
    public List<List<GameObject>> objs = new List<List<GameObject>>();
}
