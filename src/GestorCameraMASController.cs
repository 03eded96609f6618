/*
 * Fits the camera named MAS_Camera into an inset area of this object's camera viewport. Awake
 * caches this object's Camera. SetCamera then derives the inset from that camera's current rect
 * and passes it, along with the full rect, to MASCameraController. DoSetCamera runs SetCamera
 * after a 0.12-second wait, so a MAS camera that appears during that wait can still be found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GestorCameraMASController : MonoBehaviour
{

    public Rect ViewRect = new Rect(0.165f, 0.14f, 0.8f, 0.8f);

    public GameObject MasCamara;
    public Camera MainCamera;

    public void Awake()
    {
            MainCamera = GetComponent<Camera>();
    }


    // Start is called before the first frame update
    public void Start()
    {

        
    }

    public void SetCamera()
    {

        MasCamara = GameObject.Find("MAS_Camera");

        Rect rect = MainCamera.rect;
        // The inset shifts the origin by 0.165 and 0.14 and scales the size by 4/5. Example: a
        // full rect (0, 0, 1, 1) gives (0.165, 0.14, 0.8, 0.8), and a letterboxed (0, 0.0625, 1,
        // 0.875) gives (0.165, 0.2025, 0.8, 0.7).
        ViewRect = new Rect(rect.x + 0.165f, rect.y + 0.14f, rect.width*(4f/5), rect.height*(4f/5));

        //Cambiar escala de renderizado de la cámara de MAS
        if (MasCamara)
        {
            MasCamara.GetComponent<Camera>().rect = ViewRect;
            MasCamara.GetComponent<MASCameraController>().EscalaReducida = ViewRect;
            // EscalaCompleta stores the main camera's full viewport, so the MAS camera is given
            // both the reduced and the full rect.
            MasCamara.GetComponent<MASCameraController>().EscalaCompleta = MainCamera.rect;
        }
        else
        {
            Debug.Log("No de encontro la MAS Camera");
        }
        
    }

    public IEnumerator DoSetCamera()
    {
        yield return new WaitForSeconds(0.12f);
        SetCamera();
    }


    // Update is called once per frame
    public void LateUpdate()
    {
        
    }
    void Update()
    {
        
    }



}
