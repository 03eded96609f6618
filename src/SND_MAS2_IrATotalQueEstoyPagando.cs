using UnityEngine;

public class SND_MAS2_IrATotalQueEstoyPagando : MonoBehaviour
{
    Transform target;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null when no active object has this name, and GetComponent on
        // null then throws.
        target = GameObject.Find("TotalQueEstoyPagando").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
