using UnityEngine;

/// <summary>
/// Hides its own GameObject 2 seconds after Start.
/// </summary>
public class MEDIA_MAS5_ApagarCanvasCarga : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("ApagarCanvas", 2f);
    }

    void ApagarCanvas()
    {
        gameObject.SetActive(false);
    }
}
