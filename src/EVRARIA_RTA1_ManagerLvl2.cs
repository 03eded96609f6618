using UnityEngine;

/// <summary>
/// On "_ManagerLvl2": the last piece dropped, the slot it went to and what that slot stands for.
/// </summary>
public class EVRARIA_RTA1_ManagerLvl2 : MonoBehaviour
{
    public string enviadaPosicion;
    public string enviadaObjeto;
    public string enviadaArrastrable;
}
