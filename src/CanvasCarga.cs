/*
 * Hides its own GameObject two seconds after Start.
 */
using UnityEngine;

public class CanvasCarga : MonoBehaviour
{
    void Start()
    {
        Invoke("ApagarCanvas", 2f);
    }

    void ApagarCanvas()
    {
        transform.gameObject.SetActive(false);
    }
}
