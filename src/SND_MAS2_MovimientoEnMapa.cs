/*
 * Drives a NavMeshAgent toward transforms passed by the LugarElegido and MoverseAqui events, and
 * is subscribed only while enabled. SetNavDestination ignores new targets while a trip is under
 * way or while puedoMoverme is false. Update ends the trip once the agent is within 0.4 units of
 * the destination. It then zeroes the agent's velocity and raises PersonajeLlegoaDestino.
 */
using UnityEngine;
using UnityEngine.AI;

public class SND_MAS2_MovimientoEnMapa : MonoBehaviour
{
    /// <summary>
    /// Static, so this one flag gates every instance.
    /// </summary>
    public static bool puedoMoverme = true;

    private NavMeshAgent nav;
    private float distanciaParaParar = 0.3f;

    private bool moving;

    public delegate void Action();
    public static event Action PersonajeLlegoaDestino;

    void Awake()
    {
        nav = GetComponent<NavMeshAgent>();
    }

    void OnEnable()
    {
        SND_MAS2_GameManager.LugarElegido += SetNavDestination;
        SND_MAS2_DestinosMapa.MoverseAqui += SetNavDestination;
    }

    private void OnDisable()
    {
        SND_MAS2_GameManager.LugarElegido -= SetNavDestination;
        SND_MAS2_DestinosMapa.MoverseAqui -= SetNavDestination;
    }

    void Start()
    {
    }

    void Update()
    {
        if (moving && Vector3.Distance(transform.position, nav.destination) <= 0.4f)
        {
            nav.velocity = Vector3.zero;
            Debug.Log("LLegué al destino");
            moving = false;
            PersonajeLlegoaDestino?.Invoke();
        }
    }

    public void SetNavDestination(Transform transDestiantion)
    {
        if (!moving && puedoMoverme)
        {
            Debug.Log("moviendo");
            nav.destination = transDestiantion.position;
            moving = true;
        }
    }
}
