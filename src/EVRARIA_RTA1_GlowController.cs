using UnityEngine;

public class EVRARIA_RTA1_GlowController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 0.16 degrees per frame, so the spin speed depends on frame rate.
        transform.Rotate(0f, 0f, .16f);
    }
}
