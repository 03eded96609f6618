/*
 * Steps through eleven closing screens, numbered 0 to 10, each of which is a list of scene
 * objects. Init gathers the objects by name after a short delay and shows screen 0.
 * SiguienteAnteriorPantalla then hides every object and shows only the next or previous list. At
 * the ends it enables or disables the forward and back buttons. parteActual holds the current
 * screen and must stay inside objs, whose count is one more than ultima.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS4_Concluyamos : MonoBehaviour
{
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
    /// Index of the shown list in objs; SiguienteAnteriorPantalla keeps it between 0 and ultima.
    /// </summary>
    public int parteActual;
    private const int ultima = 10;

    /// <summary>
    /// Holds one list per screen. A background object can appear in several lists, so hiding
    /// everything and then showing one list brings the shared ones back.
    /// </summary>
    public List<List<GameObject>> objs = new List<List<GameObject>>();


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Init());
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Must run after Init has filled objs, because it indexes into it. True steps forward and
    /// false steps back, and either call is ignored at its limit.
    /// </summary>
    public void SiguienteAnteriorPantalla(bool siguientePantalla)
    {
        if(siguientePantalla && parteActual < ultima)
        {
            ApagarObjetos();
            parteActual++;
            foreach (var item in objs[parteActual])
            {
                item.SetActive(true);
            }
            // Going from screen 0 to 1 is the only step that makes going back possible, so the
            // back button is enabled here.
            if(parteActual == 1)
            {
                btnRetroceder.interactable = true;
            }
            if (parteActual == ultima)
            {
                btnAdelantar.interactable = false;
            }
        }
        else if(!siguientePantalla && parteActual > 0)
        {
            ApagarObjetos();
            parteActual--;
            foreach (var item in objs[parteActual])
            {
                item.SetActive(true);
            }
            if(parteActual == 0)
            {
                btnRetroceder.interactable = false;
            }
            // After any step back parteActual is at most 9, below ultima, so forward is always
            // re-enabled.
            if (parteActual < ultima)
            {
                btnAdelantar.interactable = true;
            }
        }
    }

    /// <summary>
    /// Hides every object of every list, so only the list shown afterwards stays visible.
    /// </summary>
    private void ApagarObjetos()
    {
        foreach (List<GameObject> items in objs)
        {
            foreach (GameObject item in items)
            {
                item.SetActive(false);
            }
        }
    }

    private IEnumerator Init()
    {
        yield return new WaitForSeconds(0.4f);
        
        // GameObject.Find returns only active objects. For that reason all names are looked up
        // while the objects are still active, and ApagarObjetos runs only once all eleven lists
        // are built.
        List<GameObject> list_01 = new List<GameObject>();
        list_01.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_01.Add(GameObject.Find("txt_concluyamos_01"));
        objs.Add(list_01);
        
        List<GameObject> list_02 = new List<GameObject>();
        list_02.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_02.Add(GameObject.Find("txt_concluyamos_02"));
        objs.Add(list_02);
        
        List<GameObject> list_03 = new List<GameObject>();
        list_03.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_03.Add(GameObject.Find("txt_concluyamos_03"));
        objs.Add(list_03);

        List<GameObject> list_04 = new List<GameObject>();
        list_04.Add(GameObject.Find("Image_fondo_concluyamos_02"));
        list_04.Add(GameObject.Find("Image_mapa_01"));
        objs.Add(list_04);

        List<GameObject> list_05 = new List<GameObject>();
        list_05.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_05.Add(GameObject.Find("txt_concluyamos_04"));
        objs.Add(list_05);

        List<GameObject> list_06 = new List<GameObject>();
        list_06.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_06.Add(GameObject.Find("txt_concluyamos_05"));
        objs.Add(list_06);

        List<GameObject> list_07 = new List<GameObject>();
        list_07.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_07.Add(GameObject.Find("txt_concluyamos_06"));
        objs.Add(list_07);

        List<GameObject> list_08 = new List<GameObject>();
        list_08.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_08.Add(GameObject.Find("txt_concluyamos_07"));
        objs.Add(list_08);

        List<GameObject> list_09 = new List<GameObject>();
        list_09.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_09.Add(GameObject.Find("txt_concluyamos_08"));
        objs.Add(list_09);

        List<GameObject> list_10 = new List<GameObject>();
        list_10.Add(GameObject.Find("Image_fondo_concluyamos_02"));
        list_10.Add(GameObject.Find("Image_mapa_02"));
        objs.Add(list_10);

        // The last screen, index 10, shows both backgrounds together with the last text and the
        // third map.
        List<GameObject> list_11 = new List<GameObject>();
        list_11.Add(GameObject.Find("Image_fondo_concluyamos"));
        list_11.Add(GameObject.Find("Image_fondo_concluyamos_02"));
        list_11.Add(GameObject.Find("txt_concluyamos_09"));
        list_11.Add(GameObject.Find("Image_mapa_03"));
        objs.Add(list_11);


        ApagarObjetos();

        // Shows the screen at parteActual, which is 0 unless the public field was set beforehand.
        foreach (GameObject item in objs[parteActual])
        {
            item.SetActive(true);
        }
    }
}
