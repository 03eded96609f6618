/*
 * A draggable answer label. While held it follows the mouse on the level canvas, and overlapping a
 * slot tagged Level/EspacioF1 marks that slot as its target. On release with a graduation chosen,
 * it fills an empty slot, trades places with the label already there, or sends that label home.
 * Each placement writes I_respuesta into LGM.I_OrdenRespuestasFase1 at the index given by the
 * slot's name, and 0 marks a slot with no answer. Slot object names must therefore be integers.
 * Otherwise the label returns to its starting parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SND_RTA2_Etiquetas : MonoBehaviour
{
    SND_RTA2_LevelGameManager LGM;

    [Header("Integers")]
    public int I_respuesta;

    [Header("bool")]
    public bool B_IsClicked;
    public bool B_IsOnRespuesta;
    public bool B_CambioEtiqueta;
    public bool B_EnroqueEtiqueta;
    public bool B_ContinueBlock;
    [Header("EspacioEtiquetas")]
    public GameObject G_EspacioEtiquetas;
    public GameObject G_LastSpace;
    public GameObject G_OriginalParent;
    public Camera MAS_Camera;


    /// <summary>
    /// The parent is saved before Start or any drag can change it, so BackToOrigin always has a
    /// home to return to.
    /// </summary>
    private void Awake()
    {
        G_OriginalParent = transform.parent.gameObject;
        LGM = GameObject.FindGameObjectWithTag("Game/GM/Level").GetComponent<SND_RTA2_LevelGameManager>();
    }

    void Start()
    {
        BackToOrigin();
    }

    /// <summary>
    /// Puts the label back under its first parent and tells the slot it last touched that it is
    /// empty.
    /// </summary>
    public void BackToOrigin()
    {
        transform.SetParent(G_OriginalParent.transform);

        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<SND_RTA2_EspacioRes>().G_EtiquetaAct = null;
        }

    }

    private void Update()
    {
        if (B_IsClicked)
        {
            Vector3 mousePosition = Input.mousePosition;
            // A depth of 10 places the label 10 units in front of MAS_Camera when the screen point
            // is turned into a world point.
            mousePosition.z = 10;
            transform.position = MAS_Camera.ScreenToWorldPoint(mousePosition);
        }

        // While the manager is resetting, the label is held under its first parent every frame.
        if (LGM.B_Resetando)
        {
            transform.SetParent(G_OriginalParent.transform);
        }
    }

    private void OnMouseDrag()
    {
        // Over the continue block the label stops following the mouse and stays where it is.
        if (!B_ContinueBlock)
        {
            B_IsClicked = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Level/Canvas").transform);
        }

            
        // The slot's entry is cleared only if the current parent's name is a number.
        if (B_IsOnRespuesta && int.TryParse(transform.parent.name, out int num))
        {
            LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = 0;
        }
    }
    private void OnMouseDown()
    {
        // A label picked up away from a slot has no slot to swap into.
        G_LastSpace = null;
        if (B_IsOnRespuesta)
        {
            SND_RTA2_EspacioRes Act = G_EspacioEtiquetas.GetComponent<SND_RTA2_EspacioRes>();
            // The slot is remembered as the source for a possible swap and is emptied at once.
            G_LastSpace = G_EspacioEtiquetas;
            Act.G_EtiquetaAct = null;

            if (G_LastSpace != null)
            {
              
                LGM.I_OrdenRespuestasFase1[int.Parse(G_LastSpace.transform.name)] = 0;
            }
        }
    }

    private void OnMouseUp()
    {

        B_IsClicked = false;

        // A drop counts only once a graduation button has set a nonzero I_GraduaciónActual.
        if (B_IsOnRespuesta && LGM.I_GraduaciónActual != 0)
        {

            SND_RTA2_EspacioRes Act = G_EspacioEtiquetas.GetComponent<SND_RTA2_EspacioRes>();

            if (Act.G_EtiquetaAct == null)
            {
                Debug.Log("Next Etiq null");
                transform.SetParent(G_EspacioEtiquetas.transform);
                Act.G_EtiquetaAct = gameObject;
                
                LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = I_respuesta;
                
            }
            else if (Act.G_EtiquetaAct != null)
            {

                // Both labels are flagged so the trigger exits caused by moving them do not send
                // them back home.
                B_EnroqueEtiqueta = true;


                // Example: label A from slot 2 dropped on slot 5, which holds B. B moves to slot 2
                // and order[2] becomes B's answer. A takes slot 5 and order[5] becomes A's answer.
                if (G_LastSpace != null)
                {
                    SND_RTA2_Etiquetas Next = Act.G_EtiquetaAct.GetComponent<SND_RTA2_Etiquetas>();

                    Next.B_EnroqueEtiqueta = true;


                    Act.OtroEsp = G_LastSpace.GetComponent<SND_RTA2_EspacioRes>();
                    Act.G_EtiquetaAct.transform.SetParent(Act.OtroEsp.gameObject.transform);
                    
                    LGM.I_OrdenRespuestasFase1[int.Parse(Act.G_EtiquetaAct.transform.parent.name)] = Next.I_respuesta;
                    Act.OtroEsp.G_EtiquetaAct = Act.G_EtiquetaAct;

                    transform.SetParent(G_EspacioEtiquetas.transform);
                    Act.G_EtiquetaAct = gameObject;
                    
                    LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = I_respuesta;

                    StartCoroutine(DelayBool(Next, false, 1f));
                }
                else if (G_LastSpace == null)
                {
                    // The label being pushed out goes home, and its order entry is overwritten by
                    // this label's answer below.
                    Act.G_EtiquetaAct.GetComponent<SND_RTA2_Etiquetas>().BackToOrigin();

                    transform.SetParent(G_EspacioEtiquetas.transform);
                    Act.G_EtiquetaAct = gameObject;

                    LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = I_respuesta;

                }

                Debug.Log("AllCorrect");
                StartCoroutine(DelayBool(this, false, 1f));

            }
        }
        else
        {
            // Dropped outside a slot or with no graduation chosen, the label returns home and
            // frees its slot. If it was over a slot, the manager's SelectGrad is called.
            transform.SetParent(G_OriginalParent.transform);
            LiberarEspacio();
            if (B_IsOnRespuesta)
            {
                LGM.SelectGrad();
            }
        }
    }

    /// <summary>
    /// Sets the label's swap flag after the delay, so its slot exits send it home again.
    /// </summary>
    IEnumerator DelayBool(SND_RTA2_Etiquetas etiqueta, bool State, float T)
    {
        yield return new WaitForSeconds(T);
        etiqueta.B_EnroqueEtiqueta = State;
    }


    private void OnTriggerStay2D(Collider2D col)
    {
        // This runs on every physics step of contact, so the slot touched most recently is the
        // target.
        if (col.CompareTag("Level/EspacioF1"))
        {
            B_IsOnRespuesta = true;
            G_EspacioEtiquetas = col.transform.gameObject;
        }

        if (col.CompareTag("Level/ContinueBlock"))
        {
            B_ContinueBlock = true;
            B_IsClicked = false;
        }
        
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        // Slot exits reset the label only while the phase 1 object is active in the hierarchy.
        if (LGM.Fase1.activeInHierarchy)
        {
            if (col.CompareTag("Level/EspacioF1") && !B_EnroqueEtiqueta)
            {
                B_IsOnRespuesta = false;

                transform.SetParent(G_OriginalParent.transform);
            }
        }

        if (col.CompareTag("Level/ContinueBlock"))
        {
            B_ContinueBlock = false;
        }
    }


    /// <summary>
    /// Clears the slot's record of this label and forgets the slot.
    /// </summary>
    void LiberarEspacio()
    {
        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<SND_RTA2_EspacioRes>().G_EtiquetaAct = null;
            G_EspacioEtiquetas = null;
            Debug.Log("Exit");
        }
    }
}
