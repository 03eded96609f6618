/*
 * Button handler that writes its Metrica value into the level manager's current graduation. The
 * manager is found by tag in Awake.
 */
using UnityEngine;

public class SND_RTA2_ButtonMetric : MonoBehaviour
{
    SND_RTA2_LevelGameManager LGM;

    public int Metrica;
        
    void Awake()
    {
        LGM = GameObject.FindGameObjectWithTag("Game/GM/Level").GetComponent<SND_RTA2_LevelGameManager>();
    }

    public void SetearMetrica()
    {
        LGM.I_GraduaciónActual = Metrica;
    }
}
