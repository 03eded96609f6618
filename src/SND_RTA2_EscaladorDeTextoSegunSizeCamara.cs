/*
 * Resizes a set of TMP texts to follow the camera layout. Init waits 0.4 s, then finds the
 * MAS_Camera object. After that, every frame sets each text to 16 while the viewport is offset to
 * the right and to 20 otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;


public class SND_RTA2_EscaladorDeTextoSegunSizeCamara : MonoBehaviour
{
    Camera cam;

    [SerializeField] TMP_Text[] textosConcluyamos;

    bool sizeCamaraNormal;


    private void Start()
    {
        StartCoroutine(Init());
    }

    private void Update()
    {
        // Until Init has found the camera, the texts keep their own sizes.
        if(cam != null)
        {
            if (cam.rect.x > 0)
            {
                AjustarSizeTextos(textosConcluyamos, 20, 16, true);

                var currentFontSize = textosConcluyamos[3].fontSize; //Siempre empieza insertando el textoConcluyamos 4 por lo que uso ese como referencia
            }
            else
            {
                AjustarSizeTextos(textosConcluyamos, 20, 16, false);
                var currentFontSize = textosConcluyamos[3].fontSize; //Siempre empieza insertando el textoConcluyamos 4 por lo que uso ese como referencia
            }
        }
    }

    /// <summary>
    /// Gives every text in the array the same size: littleSize when achicarLetra is true,
    /// normalSize otherwise.
    /// </summary>
    void AjustarSizeTextos(TMP_Text[] textos, int normalSize, int littleSize, bool achicarLetra)
    {
        if (achicarLetra)
        {
            foreach (TMP_Text t in textos)
            {
                t.fontSize = littleSize;
            }
        }
        else
        {
            foreach (TMP_Text t in textos)
            {
                t.fontSize = normalSize;
            }
        }

    }

    IEnumerator Init()
    {
        yield return new WaitForSeconds(.4f);
        cam = GameObject.Find("MAS_Camera").GetComponent<Camera>();
    }
}
