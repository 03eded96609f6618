using UnityEngine;

public class SND_MAS2_CanvasCarga : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Called by name, so renaming ApagarCanvas breaks this silently.
        Invoke("ApagarCanvas", 2);
    }



    void ApagarCanvas()
    {
        gameObject.SetActive(false);
    }
}
