using UnityEngine;

/// <summary>
/// On "MAS_Camera": the reduced and the full viewport, and whether the resource is shown fullscreen.
/// </summary>
public class MASCameraController : MonoBehaviour
{
    public Rect EscalaReducida;
    public Rect EscalaCompleta;
    public bool Fullscreen;
}
