using UnityEngine;

public class SND_MAS2_SiguienteNivel : MonoBehaviour
{
    public ChangeScene sceneManager;
    /// <summary>
    /// Sets the next level before loading the scene. A first play enters Nivel1 on the city map,
    /// Nivel1 and Nivel2 both go back to the city map, and Nivel3 leads to Sistematizacion.
    /// </summary>
    public void SiguienteEscena()
    {
        string escenaACambiar = "";
        switch (SND_MAS2_GameManager.nivelActual)
        {
            case SND_MAS2_GameManager.Niveles.SinSetear:
                SND_MAS2_GameManager.nivelActual = SND_MAS2_GameManager.Niveles.Nivel1;
                escenaACambiar = "SND_MAS2_MapaCiudad";
                break;
            case SND_MAS2_GameManager.Niveles.Nivel1:                
                SND_MAS2_GameManager.nivelActual = SND_MAS2_GameManager.Niveles.Nivel2;
                escenaACambiar = "SND_MAS2_MapaCiudad";
                break;
            case SND_MAS2_GameManager.Niveles.Nivel2:
                SND_MAS2_GameManager.nivelActual = SND_MAS2_GameManager.Niveles.Nivel3;
                escenaACambiar = "SND_MAS2_MapaCiudad";
                break;
            case SND_MAS2_GameManager.Niveles.Nivel3:
                SND_MAS2_GameManager.nivelActual = SND_MAS2_GameManager.Niveles.Sistematizacion;
                escenaACambiar = "SND_MAS2_Sistematizacion";
                break;
            // Any other level, Sistematizacion included, goes to the main menu and leaves
            // nivelActual unchanged.
            default:
                Debug.LogError("ERROR AL SETEAR EL NIVEL LA QUE IR");
                escenaACambiar = "SND_MAS2_MainMenu";
                break;
        }

        sceneManager.changeSceneString(escenaACambiar);
    }
}
