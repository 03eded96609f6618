/*
 * Quits the running application when CerrarApp is called.
 */
using UnityEngine;

public class SND_MAS1_CerrarAppMac : MonoBehaviour
{
    public void CerrarApp()
    {
        Application.Quit();
    }

}
