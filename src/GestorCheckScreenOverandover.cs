/*
 * Repeatedly waits time seconds (0.65 by default), then reapplies the camera ratio. When subcamera
 * is set and a MAS_Camera exists that is not fullscreen, it also resets this camera through
 * GestorCameraMASController.
 */
using System.Collections;
using UnityEngine;

public class GestorCheckScreenOverandover : MonoBehaviour
{
    public float time=0.65f;
    GameObject MasCamara;
    public bool subcamera=false;
    void Start()
    {
        doccheck();
    }

    void Update()
    {
        
    }

    public void doccheck()
    {
        StartCoroutine(CheckScreen(time));
    }

    public IEnumerator CheckScreen(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        this.GetComponent<CameraController>().setRatio();
        if (subcamera)
        {
            //buscar MAS
            MasCamara = GameObject.Find("MAS_Camera");
            if (MasCamara != null)
            {
                if (!MasCamara.GetComponent<MASCameraController>().Fullscreen)
                {
                    this.GetComponent<GestorCameraMASController>().SetCamera();
                }
            }
        }
        // Starting a fresh coroutine at the end keeps the check looping for as long as this
        // behaviour runs.
        doccheck();
    }
}
