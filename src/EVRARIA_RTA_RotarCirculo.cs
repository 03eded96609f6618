using UnityEngine;

public class EVRARIA_RTA_RotarCirculo : MonoBehaviour
{
    public float AnguloEnZAlQueRotar;

    [SerializeField]
    private Transform[] objetosARotar;
    public delegate void Action();
    public static Action Mostrar;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Sets each object's local Z angle, passes the same angle to EVRARIA_RTA2_BotonRojo, then notifies
    /// any Mostrar subscribers.
    /// </summary>
    public void RotarObjetos()
    {
        foreach (Transform item in objetosARotar)
        {
            item.localEulerAngles = new Vector3(item.localEulerAngles.x, item.localEulerAngles.y, AnguloEnZAlQueRotar);
        }

        EVRARIA_RTA2_BotonRojo.desfaseSegunRot = AnguloEnZAlQueRotar;

        if (Mostrar != null)
        {
            Mostrar();
        }
    }
}
