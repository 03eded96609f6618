/*
 * Keeps I_LevelSelected across scene loads by marking its object DontDestroyOnLoad in Start.
 */
using UnityEngine;

public class EVRARIA_MAS2_GeneralGM : MonoBehaviour
{
    public int I_LevelSelected;

    private void Start() {
        DontDestroyOnLoad(gameObject);
    }
}
