/*
 * Retriggers two ambient sound objects in a repeating 15-second cycle by switching them off and
 * on. The countdown drops by the frame time every frame. Below 10 seconds one object fires, below
 * 3 the other, and at 0 the flags and timer reset and a coin flip picks which one leads the next
 * cycle.
 */
using UnityEngine;

public class SND_MAS1_SonidosManager : MonoBehaviour
{

    float timerSonidosMonos = timerSonidoMonosConst;

    [SerializeField] GameObject sonidoMonoEcho;
    [SerializeField] GameObject sonidoMonoEcho2;
    private const float timerSonidoMonosConst = 15f;

    /// <summary>
    /// Starts false, so the first cycle always leads with sonidoMonoEcho2.
    /// </summary>
    bool primeroElEcho = false;
    bool yaSeHizoPlayAAlgo = false;
    bool yaSeHizoPlayAlSegundo = false;

    void Start()
    {

    }

    void Update()
    {
        CheckPlaySonido();
    }

    void CheckPlaySonido()
    {

        timerSonidosMonos -= Time.deltaTime;

        // yaSeHizoPlayAAlgo marks the first play of the cycle, so it happens once and the second
        // one can follow below 3.
        if (timerSonidosMonos < 10 && yaSeHizoPlayAAlgo == false)
        {
            yaSeHizoPlayAAlgo = true;
            if (primeroElEcho == true)
            {
                // Off then on in the same frame, so the object is re-enabled even when it is
                // already active.
                sonidoMonoEcho.SetActive(false);
                sonidoMonoEcho.SetActive(true);
            }
            else
            {
                sonidoMonoEcho2.SetActive(false);
                sonidoMonoEcho2.SetActive(true);
            }
        }

        if (timerSonidosMonos < 3 && yaSeHizoPlayAAlgo == true && yaSeHizoPlayAlSegundo == false)
        {
            yaSeHizoPlayAlSegundo = true;
            if (primeroElEcho == false)
            {
                sonidoMonoEcho.SetActive(false);
                sonidoMonoEcho.SetActive(true);
            }
            else
            {
                sonidoMonoEcho2.SetActive(false);
                sonidoMonoEcho2.SetActive(true);
            }
        }

        if (timerSonidosMonos <= 0)
        {
            ReseteoSonido();
        }
    }

    void ReseteoSonido()
    {
        ElegirPrimerSonido();
        yaSeHizoPlayAAlgo = false;
        yaSeHizoPlayAlSegundo = false;
        timerSonidosMonos = timerSonidoMonosConst;
    }

    void ElegirPrimerSonido()
    {
        // Integer Random.Range leaves out its upper bound, so this gives 0 or 1 with equal chance.
        int numElegido = Random.Range(0, 2);
        if (numElegido == 0)
        {
            primeroElEcho = true;
        }
        else
        {
            primeroElEcho = false;
        }
    }

}
