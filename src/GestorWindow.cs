/*
 * Toggles the application between fullscreen and windowed mode each time changeScreen is called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GestorWindow : MonoBehaviour
{
    void Start()
    {
        
    }

    public void changeScreen()
    {
        if (Screen.fullScreen)
        {
            Screen.fullScreen = false;
        }
        else
        {
            Screen.fullScreen = true;
        }
    }


}
