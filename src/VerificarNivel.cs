using UnityEngine;

/// <summary>
/// The level that ChangeScene leaves and the one it goes to, kept on the object "VerificadorNivel".
/// </summary>
public class VerificarNivel : MonoBehaviour
{
    public string lvlActual;
    public string lvlOld;
}
