/*
 * Turns a click on a money piece into a spawned prefab. When puedoIntanciarDinero is set,
 * OnMouseUpAsButton builds a Resources path from the piece's value and instantiates that prefab.
 * It gives the prefab's SND_MAS2_BezierFollow a single route, found by scene name from numeroRuta,
 * and then raises the static LatinoPresionado event with the value. DesactivarPago clears the flag
 * so later clicks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SND_MAS2_Latinos : MonoBehaviour
{
    public enum ValorLatino
    {
        Uno,
        Diez,
        Cien,
        Mil,
        DiezMil
    }

    public enum Ruta
    {
        sinRuta,
        Ruta_1,
        Ruta_2,
        Ruta_3,
        Ruta_4,
        Ruta_5
    }

    public delegate void LatinosPresionables(ValorLatino valor);
    /// <summary>
    /// Static, so listeners hear the click of every piece; handlers stay attached until they remove
    /// themselves.
    /// </summary>
    public static event LatinosPresionables LatinoPresionado;

    

    [SerializeField]
    public ValorLatino miValorEnLatinos;
    
    public int numeroRuta;

    public Ruta rutaAUsar;

    /// <summary>
    /// Starts false, so clicks are ignored until other code sets it.
    /// </summary>
    public bool puedoIntanciarDinero = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Unity calls this only when the mouse is released over the same collider it was pressed on.
    /// </summary>
    private void OnMouseUpAsButton()
    {

        if (puedoIntanciarDinero)
        {
            InstanciarDinero();
        }

    }

    public void DesactivarPago()
    {
        puedoIntanciarDinero = false;
    }

    void InstanciarDinero()
    {
        string ruta = "";
        switch (miValorEnLatinos)
        {
            case ValorLatino.Uno:
                ruta = ruta + "1";
                break;
            case ValorLatino.Diez:
                ruta = ruta + "10";
                break;
            case ValorLatino.Cien:
                ruta = ruta + "100";
                break;
            case ValorLatino.Mil:
                ruta = ruta + "1000";
                break;
            case ValorLatino.DiezMil:
                ruta = ruta + "10000";
                break;
            default:
                Debug.LogError("NO ES POSIBLE INSTANCIAR EL PREFAB");
                break;
        }
        
        // Example: Mil gives "1000Latinos_pagado_prefab", loaded from a Resources folder.
        ruta = ruta + "Latinos_pagado_prefab";

        GameObject meDinero = Instantiate(Resources.Load<GameObject>(ruta));

        meDinero.transform.position = new Vector3(-10f, -10f, 0f);

        SND_MAS2_BezierFollow bezierFollow = meDinero.GetComponent<SND_MAS2_BezierFollow>();
        // A new one-element array replaces whatever routes the prefab carried, so only the chosen
        // route is assigned.
        bezierFollow.routes = new Transform[1];

        // numeroRuta picks the scene object by name, so 3 finds "Ruta_3". Values outside 1–5 log
        // an error and leave routes[0] null.
        switch (numeroRuta)
        {
            case 1:
                bezierFollow.routes[0] = GameObject.Find("Ruta_1").transform;
                break;
            case 2:
                bezierFollow.routes[0] = GameObject.Find("Ruta_2").transform;
                break;
            case 3:
                bezierFollow.routes[0] = GameObject.Find("Ruta_3").transform;
                break;
            case 4:
                bezierFollow.routes[0] = GameObject.Find("Ruta_4").transform;
                break;
            case 5:
                bezierFollow.routes[0] = GameObject.Find("Ruta_5").transform;
                break;
            default:
                Debug.LogError("NO ES POSIBLE ASIGNAR RUTA");
                break;
        }
        
        // Raised after spawning in every case, including when the route lookup logged an error.
        LatinoPresionado?.Invoke(miValorEnLatinos);
    }

    
}
