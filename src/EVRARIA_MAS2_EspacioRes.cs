/*
 * A drop slot for labels: G_EtiquetaAct holds the label placed in it, and OtroEsp names the paired
 * slot that takes a label pushed out of this one.
 */
using UnityEngine;

public class EVRARIA_MAS2_EspacioRes : MonoBehaviour
{
    public GameObject G_EtiquetaAct;
    public EVRARIA_MAS2_EspacioRes OtroEsp;

    Collider2D colliderPropio;

    private void Start()
    {
        colliderPropio = GetComponent<Collider2D>();
    }

    /// <summary>
    /// colliderPropio is assigned in Start, so this relies on Start having already run.
    /// </summary>
    public void PrenderApagarCollider(bool prender)
    {
        Debug.LogError("AHHH");
        if (prender)
        {
            colliderPropio.enabled = true;
        }
        else
        {
            colliderPropio.enabled = false;
        }  
    }

    public void NullEtiqueta()
    {
        G_EtiquetaAct = null;
    }
}
