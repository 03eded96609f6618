using UnityEngine;

/// <summary>
/// The red button; desfaseSegunRot is the circle's last rotation, set by EVRARIA_RTA_RotarCirculo.
/// </summary>
public class EVRARIA_RTA2_BotonRojo : MonoBehaviour
{
    public static float desfaseSegunRot;
}
