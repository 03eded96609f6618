using UnityEngine;

/// <summary>
/// The level's state that the labels share (found by tag "Level/GameManager").
/// </summary>
public class EVRARIA_MAS2_LevelGM : MonoBehaviour
{
    public bool B_Resetando;
    public bool B_IsLevelDone;
    // The answer in each numbered slot, indexed by the slot's name.
    public int[] I_OrdenRespuestasLevel3 = new int[0];
}
