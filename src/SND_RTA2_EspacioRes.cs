/*
 * A drop slot that records which label sits in it and, during a swap, the other slot.
 */
using UnityEngine;

public class SND_RTA2_EspacioRes : MonoBehaviour
{
    public GameObject G_EtiquetaAct;
    public SND_RTA2_EspacioRes OtroEsp;

    public void NullEtiqueta()
    {
        G_EtiquetaAct= null;
    }
}
