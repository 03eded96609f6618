using UnityEngine;

/// <summary>
/// A "drop" slot for EVRARIA_RTA1_DragController pieces. nombreObjeto names what the slot stands for.
/// </summary>
public class EVRARIA_RTA1_Posicionador : MonoBehaviour
{
    public bool fijo;
    public bool ocupado;
    public string nombreObjeto;

    public void Desocupar()
    {
        ocupado = false;
    }
}
