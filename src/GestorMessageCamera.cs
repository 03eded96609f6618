/*
 * Keeps its object alive across scene loads, like GestorDontDestroyOnLoad.
 */
using UnityEngine;

public class GestorMessageCamera : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
