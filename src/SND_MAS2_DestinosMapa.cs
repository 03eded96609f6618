using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SND_MAS2_DestinosMapa : MonoBehaviour
{
    public delegate void MoverseA(Transform trans);
    public static event MoverseA MoverseAqui;

    Transform transIconoGeolocalizacion;

    enum Destinos
    {
        sinSetear,

        N1_L1,
        N1_L2,
        N1_L3,
        N1_L4,
        N1_L5,
        N1_L6,
        N1_L7,

        N2_L1,
        N2_L2,
        N2_L3,
        N2_L4,
        N2_L5,
        N2_L6,
        N2_L7,

        N3_L1,
        N3_L2,
        N3_L3,
        N3_L4,
        N3_L5,
        N3_L6,
        N3_L7
    }

    [SerializeField] Destinos destino;

    public int DestinoX;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Init());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Init()
    {
        // Waits 0.4 s for the icon. The 1.5 s delay in DelaySetearDestinosMapa keeps its use after
        // this lookup.
        yield return new WaitForSeconds(0.4f);
        transIconoGeolocalizacion = GameObject.Find("icono_geolocalizacion").GetComponent<Transform>();
    }

    public void SetearLugarAlQueIr()
    {
        StartCoroutine(DelaySetearDestinosMapa());
    }

    IEnumerator DelaySetearDestinosMapa()
    {
        yield return new WaitForSeconds(1.5f);
        // Invoking the event with no subscribers throws.
        MoverseAqui(transform); //Desde acá mando la posición y la codigo (El codigo que mando, se lo piden a SND_GM = GAME MANAGER)
        SND_MAS2_GameManager.LugarElegidoEnMapa(destino.ToString());
        // Stores the enum name as chars: N2_L5 gives 'N','2','_','L','5'.
        SND_MAS2_GameManager.codigoLugarEnElQueEstoy = destino.ToString().ToCharArray();

        // Icon at the destination's x, fixed height 8, one unit further along z.
        transIconoGeolocalizacion.position = new Vector3(transform.position.x, 8, transform.position.z + 1);
        Debug.Log("Destino elegido : " + destino.ToString());
    }
}
