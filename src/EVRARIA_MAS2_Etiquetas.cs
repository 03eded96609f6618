/*
 * Makes a label draggable into numbered answer slots. While held, the label is parented to the
 * Level/Canvas object and follows the mouse through MASCamera, and touching a Level/RespuestasN3
 * trigger marks it as over a slot. Released over a slot, it claims that slot and pushes any label
 * already there into the slot's OtroEsp. It also writes its I_respuesta into the level manager's
 * I_OrdenRespuestasLevel3 at the index given by the slot's name. Released elsewhere, it returns to
 * its original parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS2_Etiquetas : MonoBehaviour {
    private EVRARIA_MAS2_LevelGM LGM;

    [Header("Integers")]
    public int I_respuesta;

    [Header("bool")]
    public bool B_IsClicked;
    public bool B_IsOnRespuesta;
    public bool B_CambioEtiqueta;

    [Header("EspacioEtiquetas")]
    public GameObject G_EspacioEtiquetas;
    public GameObject G_OriginalParent;

    public bool sePuedeMoverEtiqueta = true;
    public GameObject MASCamera;

    void Start() {
        G_OriginalParent = transform.parent.gameObject;
        LGM = GameObject.FindGameObjectWithTag("Level/GameManager").GetComponent<EVRARIA_MAS2_LevelGM>();
    }
    void Update() {       

        if (B_IsClicked) {            
            Vector3 mousePos = Input.mousePosition;
            // ScreenToWorldPoint treats z as the distance from the camera, so the label sits 30
            // units in front of MASCamera under the cursor.
            mousePos.z = 30f;            
            transform.position = MASCamera.GetComponent<Camera>().ScreenToWorldPoint(mousePos);
        }

        // While the level manager reports a reset, the label is put back under its original parent
        // every frame.
        if (LGM.B_Resetando) {
            transform.parent = G_OriginalParent.transform;
        }
    }

    private void OnMouseDrag()
    {
        if (!LGM.B_IsLevelDone && sePuedeMoverEtiqueta)
        {
            B_IsClicked = true;

            int H_num;
            // Leaving a slot whose name is a number sets that slot's entry in the answer order to
            // 0. Once the label is reparented to the canvas below, the parse is applied to the
            // canvas name instead.
            if (B_IsOnRespuesta && int.TryParse(transform.parent.name, out H_num))
            {
                LGM.I_OrdenRespuestasLevel3[int.Parse(transform.parent.name)] = 0;
            }

            transform.parent = GameObject.FindGameObjectWithTag("Level/Canvas").transform;
        }
    }

    private void OnMouseDown() {
        if (!LGM.B_IsLevelDone && sePuedeMoverEtiqueta) {
            if (B_IsOnRespuesta) {
                EVRARIA_MAS2_EspacioRes ER = G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>();

                // Picking the label up from a slot that records a label clears that record,
                // whether or not the paired slot is filled.
                if (ER.G_EtiquetaAct != null && ER.OtroEsp.G_EtiquetaAct == null)
                {
                    ER.G_EtiquetaAct = null;
                }
                else if (ER.G_EtiquetaAct != null && ER.OtroEsp.G_EtiquetaAct != null)
                {
                    ER.G_EtiquetaAct = null;                    
                }
            }
        }
    }

    private void OnMouseUp() {

        if (!LGM.B_IsLevelDone) {
            B_IsClicked = false;

            if (B_IsOnRespuesta) {                
                StartCoroutine(EsperandoAQueSeMuevaUnaEtiqueta());                
            }
            else
            {
                transform.parent = G_OriginalParent.transform;
                LiberarEspacio();
            }
        }
    }

    IEnumerator DelayBool(bool B, bool State, float T) {
        yield return new WaitForSeconds(T);

        B = State;
    }

    private void OnTriggerStay2D(Collider2D col) {
        if (col.CompareTag("Level/RespuestasN3")) {
            B_IsOnRespuesta = true;

            G_EspacioEtiquetas = col.transform.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D col) {
        if (col.CompareTag("Level/RespuestasN3")) {
            B_IsOnRespuesta = false;

            transform.parent = GameObject.FindGameObjectWithTag("Level/Canvas").transform;
        }
    }
    public void LiberarEspacio() {
        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>().G_EtiquetaAct = null;
        }
        G_EspacioEtiquetas = null;
        Debug.Log("Exit");
    }

    /// <summary>
    /// Slot names must parse as integers inside I_OrdenRespuestasLevel3. Example: slot 1 holds
    /// label A with I_respuesta 3, and its OtroEsp is slot 2. Dropping label B, with I_respuesta 5,
    /// on slot 1 moves A to slot 2 and sets entry 2 to 3, then puts B in slot 1 and sets entry 1 to
    /// 5.
    /// </summary>
    IEnumerator EsperandoAQueSeMuevaUnaEtiqueta()
    {
        yield return new WaitForSeconds(0.01f);

        EVRARIA_MAS2_EspacioRes ER = G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>();

        if (ER.G_EtiquetaAct == null)
        {
            Debug.Log("Next Etiq null");
            transform.parent = G_EspacioEtiquetas.transform;
            ER.G_EtiquetaAct = gameObject;
            LGM.I_OrdenRespuestasLevel3[int.Parse(transform.parent.name)] = I_respuesta;
        }
        else if (ER.G_EtiquetaAct != null)
        {
            EVRARIA_MAS2_Etiquetas EE = ER.G_EtiquetaAct.GetComponent<EVRARIA_MAS2_Etiquetas>();

            Debug.Log("Next Etiq !null");

            ER.G_EtiquetaAct.transform.parent = ER.OtroEsp.gameObject.transform;
            LGM.I_OrdenRespuestasLevel3[int.Parse(ER.G_EtiquetaAct.transform.parent.name)] = EE.I_respuesta;
            ER.OtroEsp.G_EtiquetaAct = ER.G_EtiquetaAct;              

            transform.parent = G_EspacioEtiquetas.transform;
            ER.G_EtiquetaAct = gameObject;
            LGM.I_OrdenRespuestasLevel3[int.Parse(transform.parent.name)] = I_respuesta;
            Debug.Log("AllCorrect");
        }
    }

    IEnumerator RutinaApagarColldierEtiqueta(GameObject G_EspacioEtiquetas)
    {
        yield return new WaitForSeconds(0.15f);
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = false;
    }

    IEnumerator RutinaPrenderColliderEtiqueta(GameObject G_EspacioEtiquetas)
    {
        yield return new WaitForSeconds(0.15f);
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// Does nothing when no slot is given.
    /// </summary>
    void PrenderColliderEtiqueta(GameObject G_EspacioEtiquetas)
    {
        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = true;
        }        
    }

    void ApagarColldierEtiqueta(GameObject G_EspacioEtiquetas)
    {
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = false;
    }

    /// <summary>
    /// Unity sends OnMouse events only through an enabled collider, so turning this BoxCollider2D
    /// off stops the label receiving them through it.
    /// </summary>
    public void CambiarValorBoxCollider2d(bool prender)
    {
        BoxCollider2D miBc = GetComponent<BoxCollider2D>();

        if(prender)
        {
            miBc.enabled = true;
        }
        else
        {
            miBc.enabled = false;
        }
    }
}
