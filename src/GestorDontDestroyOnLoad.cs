/*
 * Keeps the object it is attached to alive across scene loads.
 */
using UnityEngine;

public class GestorDontDestroyOnLoad : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
