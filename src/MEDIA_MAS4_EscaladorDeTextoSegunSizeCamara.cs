/*
 * Sets the font size of the listed texts every frame from the screen width. It picks the smaller
 * size when the camera viewport is offset from the left edge. Update does nothing until Init finds
 * the camera named MAS_Camera after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MEDIA_MAS4_EscaladorDeTextoSegunSizeCamara : MonoBehaviour
{
    private Camera cam;
    [SerializeField]
    private TMP_Text[] textosConcluyamos;
    /// <summary>
    /// These divide the screen width with integer division: at 1080 pixels wide the sizes are
    /// 1080/54 = 20 and 1080/42 = 25.
    /// </summary>
    public int divisorSizeLetra1 = 54;
    public int divisorSizeLetra2 = 42;
    private bool sizeCamaraNormal;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Init());
    }

    // Update is called once per frame
    void Update()
    {
        int w = Screen.width;
        int h = Screen.height;
        Debug.Log(w + " " + h);

        if(cam != null)
        {
            // A positive rect.x means the viewport starts right of the screen's left edge, which
            // selects the smaller size.
            if (cam.rect.x > 0)
            {
                AjustarSizeTextos(textosConcluyamos, w / divisorSizeLetra2, w / divisorSizeLetra1, true);
            }
            else
            {
                AjustarSizeTextos(textosConcluyamos, w / divisorSizeLetra2, w / divisorSizeLetra1, false);
            }
        }
    }

    private void AjustarSizeTextos(TMP_Text[] textos, int normalSize, int littleSize, bool achicarLetra)
    {
        if (achicarLetra)
        {
            foreach (TMP_Text texto in textos)
            {
                texto.fontSize = littleSize;
            }
        }
        else
        {
            foreach (TMP_Text texto in textos)
            {
                texto.fontSize = normalSize;
            }
        }
    }

    private IEnumerator Init()
    {
        yield return new WaitForSeconds(0.4f);

        cam = GameObject.Find("MAS_Camera").GetComponent<Camera>();
    }
}
