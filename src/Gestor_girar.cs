using UnityEngine;

public class Gestor_girar : MonoBehaviour
{
    public float velocidadGiro = 1;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // X and Y scale with frame time, but Z turns 1 degree per frame, so its speed depends on
        // frame rate.
        transform.Rotate(velocidadGiro * Time.deltaTime, velocidadGiro * Time.deltaTime, 1);
    }
}
