using UnityEngine;

/// <summary>
/// The level's state that the labels and graduation buttons share (found by tag "Game/GM/Level").
/// </summary>
public class SND_RTA2_LevelGameManager : MonoBehaviour
{
    public int I_GraduaciónActual;
    public bool B_Resetando;
    // The answer in each numbered slot, indexed by the slot's name.
    public int[] I_OrdenRespuestasFase1 = new int[0];
    public GameObject Fase1;

    /// <summary>
    /// A label was dropped before a graduation was chosen: the animator asks for one.
    /// </summary>
    public void SelectGrad()
    {
        Animator animador = GetComponent<Animator>();
        if (animador)
        {
            animador.SetTrigger("SelectGrad");
        }
    }
}
