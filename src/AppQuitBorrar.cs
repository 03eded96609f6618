/*
 * Quits the running application when CerrarApp is called.
 */
using UnityEngine;

public class AppQuitBorrar : MonoBehaviour
{
    public void CerrarApp()
    {
        Application.Quit();
    }
}
