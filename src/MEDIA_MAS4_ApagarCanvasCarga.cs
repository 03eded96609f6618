using UnityEngine;

public class MEDIA_MAS4_ApagarCanvasCarga : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hides the loading overlay after two seconds, once the scene has had time to settle.
        Invoke("ApagarGameObject", 2);
    }

    private void ApagarGameObject()
    {
        gameObject.SetActive(false);
    }
}
