using UnityEngine;

/// <summary>
/// Marks a question object that SND_RTA2_CuadroRespuestas collects.
/// </summary>
public class SND_RTA2_PreguntasF2 : MonoBehaviour
{
}
