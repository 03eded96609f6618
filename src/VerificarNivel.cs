using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level that ChangeScene leaves and the one it goes to, kept on the object "VerificadorNivel".
/// Once the level it goes to has loaded, the level it left is unloaded.
/// </summary>
public class VerificarNivel : MonoBehaviour
{
    public string lvlActual;
    public string lvlOld;

    void OnEnable()
    {
        SceneManager.sceneLoaded += NivelCargado;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= NivelCargado;
    }

    void NivelCargado(Scene escena, LoadSceneMode modo)
    {
        if (escena.name == lvlActual && !string.IsNullOrEmpty(lvlOld))
        {
            SceneManager.UnloadSceneAsync(lvlOld);
        }
    }
}
