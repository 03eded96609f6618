using UnityEngine;

/// <summary>
/// On "_ManagerLvl3": the piece in each numbered slot, indexed by the slot's name ("" when free).
/// </summary>
public class EVRARIA_RTA1_ManagerLvl3 : MonoBehaviour
{
    public string[] enviada = new string[0];
}
