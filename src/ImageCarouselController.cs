using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public class ImageCarouselController : MonoBehaviour
{
    public Image Display;
    public GameObject Manager;
    public MAS seleccion;
    public string prelocation;
    public string location;
    public List<Sprite> slides = new List<Sprite>();
    public TextMeshProUGUI descpripcion;

    void Start()
    {
        Manager = GameObject.Find("ManagerGestor");

        if (Manager)
        {
            seleccion = Manager.GetComponent<GestorManagerController>().MAS_Select;
        }

        descpripcion.text = seleccion.descripcionlarga;

        switch (Manager.GetComponent<GestorManagerController>().Plataforma)
        {
            case "WINDOWS":
                prelocation = "file://" + Application.dataPath + "/Resources/";
                break;
            case "MAC_OSX":
                prelocation = "file://" + Application.dataPath + "/Resources/Data/Resources/";
                break;
            case "LINUX":
                prelocation = "file://" + Application.dataPath + "/Resources/";
                break;
        }

        StartCoroutine(getImages(seleccion));
        
    }

    public IEnumerator getImages(MAS mas)
    {
        print("prelocation " + prelocation);
        location = prelocation + mas.codigo;
        int iterator = 0;

        string capturaNameBase = mas.codigo + "_cap";

        foreach (string captura in mas.capturas)
        {

            iterator++;
            Debug.Log("captura " + captura);
            // The file name comes from codigo and a counter starting at 1, not from the captura
            // string. For codigo X1 with two capturas, the requests are
            // location/capturas/X1_cap1.png and X1_cap2.png.
            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(location + "/capturas/" + mas.codigo + "_cap" + iterator + ".png"))
            {
                Debug.Log("Buscar: " + location + "/capturas/" + mas.codigo + "_cap" + iterator + ".png");

                yield return uwr.SendWebRequest();
                
                // A missing file is logged and skipped, so slides can end up shorter than
                // capturas, and slide indices then no longer match the counter.
                if (uwr.isNetworkError || uwr.isHttpError)
                {
                    Debug.Log("No hay nada en " + location + "/capturas/" + mas.codigo + "_cap" + iterator + ".png");
                    Debug.Log(uwr.error);
                }
                else
                {
                    Debug.Log("Añadir... ");
                    Texture2D Tex = ((DownloadHandlerTexture)uwr.downloadHandler).texture;
                    // Uses the whole texture, with the pivot at the bottom-left corner.
                    Sprite Spr = Sprite.Create(Tex, new Rect(0.0f, 0.0f, Tex.width, Tex.height), new Vector2(0.0f, 0.0f));
                    if (Spr)
                    {
                        slides.Add(Spr);
                    }
                    else
                    {
                        Debug.Log("No se encontro... " + mas.codigo + "/capturas/" + capturaNameBase + iterator);
                    }
                }
            }
        }

        //Cambiar imagen en slider

        if (slides.Count > 0)
        {
            // Showing slide 0 immediately keeps the display filled during the first three-second
            // wait.
            SetImage(0);
            StartCoroutine(changeImage());
        }
    }

    public void SetImage(int indice)
    {
        Display.sprite = slides[indice];
    }

    public IEnumerator changeImage()
    {
        foreach (Sprite spr in slides)
        {
            // Waits before each switch, so on the first pass slide 0 from SetImage stays for about
            // six seconds. The loop repeats by launching itself again.
            yield return new WaitForSeconds(3);
            Display.sprite = spr;
        }

        StartCoroutine(changeImage());
    }
    void Update()
    {
        
    }
}
