/*
 * Runs a coin-and-bill paying minigame in three levels, with its progress kept in static fields
 * that other scripts read and write. The player picks a place on a map. When the character
 * arrives, a static event makes this manager show the shop scene and choose a price from the
 * level's table. Pressing a denomination button raises an event that moves one piece from the
 * wallet counts into the paying counts; in level 3 the amounts are typed into fields instead.
 * IntentarPagar judges the payment by the level's rule, marks one of five counter images and then
 * either returns to the map or waits for a continue button. After five situations, three or more
 * correct answers play the win animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds the x and z of one denomination button's world position, used as a slot that the level 3
/// shuffle hands out.
/// </summary>
public class PosBotones
{
    public float x;
    public float z;
}

/// <summary>
/// Setup waits until 0.4 s after Start, so a press or arrival event received before then finds
/// unset references such as the button texts.
/// </summary>
public class SND_MAS2_GameManager : MonoBehaviour
{
    public delegate void SeleccionMapa(Transform trans);
    public static event SeleccionMapa LugarElegido;

    public enum EstadoActualJuego
    {
        EnEspera,
        EnMapaDeJuego,
        EnLugarPagando
    }

    public enum Niveles
    {
        SinSetear,
        Nivel1,
        Nivel2,
        Nivel3,
        Sistematizacion
    }

    /// <summary>
    /// Static, so the values outlive this component and other scripts can read and write them;
    /// nivelActual must hold Nivel1, Nivel2 or Nivel3 before InitGameManager runs, or several steps
    /// only log errors.
    /// </summary>
    public static EstadoActualJuego estadoActualDelJuego = EstadoActualJuego.EnEspera;
    public static Niveles nivelActual = Niveles.SinSetear;
    /// <summary>
    /// CargarDatosDeLugar reads only two of the five chars: index 1 as the level digit and index 4
    /// as the 1-based place digit.
    /// </summary>
    public static char[] codigoLugarEnElQueEstoy = new char[5];

    [SerializeField]
    private Transform transIconoGeolocalizacion;

    public Sprite[] spritesLetreroLugar;
    public Image imagenLetreroLugar;

    [SerializeField]
    private Animator animBuenaMala;
    [SerializeField]
    private Animator animFinNivel;

    private SND_MAS2_CanvasSeleccionLugar selecLugar;

    [SerializeField]
    private Sprite spritePersonajeNene;
    [SerializeField]
    private Sprite spritePersonajeNena;
    [SerializeField]
    private SpriteRenderer renderPersonaje;

    /// <summary>
    /// preguntasBuenas counts correct payments; three or more out of five wins the level.
    /// </summary>
    private int preguntasBuenas;
    /// <summary>
    /// Counts judged payments and also picks which counter image gets marked, so it runs from 0 to
    /// 5.
    /// </summary>
    private int situacionesCompletadas;
    [Header("Contador de Buenas Malas")]
    [SerializeField]
    private Sprite spriteBuena;
    [SerializeField]
    private Sprite spriteMala;
    /// <summary>
    /// One image per situation, indexed by situacionesCompletadas before it is incremented.
    /// </summary>
    [SerializeField]
    private Image[] imagenContadoresBuenasMalas = new Image[5];

    [Space]
    private Transform npcActualQueSeEstaMostrando;

    private Text textoLetrero;
    private Text textoQueHacer;

    [SerializeField]
    private Sprite[] spritesNiveles;
    private Image imagenNivelActual;

    /// <summary>
    /// Wallet counts for the 1, 10, 100, 1000 and 10000 pieces; SetearCantidadDeLatinosSegunNivel
    /// overwrites them, so inspector values do not survive initialization.
    /// </summary>
    [SerializeField]
    private int latinos1;
    [SerializeField]
    private int latinos10;
    [SerializeField]
    private int latinos100;
    [SerializeField]
    private int latinos1000;
    [SerializeField]
    private int latinos10000;

    /// <summary>
    /// Pieces moved into the current payment; DevolverDineroQueEstoyPagando puts them back in the
    /// wallet and IntentarPagar clears them after judging.
    /// </summary>
    [Space]
    [SerializeField]
    private int pagandoLatinos1;
    [SerializeField]
    private int pagandoLatinos10;
    [SerializeField]
    private int pagandoLatinos100;
    [SerializeField]
    private int pagandoLatinos1000;
    [SerializeField]
    private int pagandoLatinos10000;

    [Space]
    [SerializeField]
    private int dineroAPagar;
    private Text txtDineroQueEstoyPagando;

    /// <summary>
    /// Input fields used only in level 3; every other level hides them on arrival.
    /// </summary>
    public GameObject[] inputsTextoNivel3 = new GameObject[5];
    public BoxCollider[] collidersLatinos = new BoxCollider[5];

    /// <summary>
    /// Five slots, one per denomination button, filled with the buttons' starting positions by
    /// GetPosicionesBotones.
    /// </summary>
    private List<PosBotones> posicionesBotonesShufle = new List<PosBotones>() {
        new PosBotones {x = 0, z = 0},
        new PosBotones {x = 0, z = 0},
        new PosBotones {x = 0, z = 0},
        new PosBotones {x = 0, z = 0},
        new PosBotones {x = 0, z = 0}
    };
    /// <summary>
    /// In these three arrays index i belongs to the button named "1" followed by i zeros and
    /// "Latinos", so index 3 is the 1000 piece.
    /// </summary>
    private Transform[] posBotonesLatinos = new Transform[5];
    private Text[] textosBotonesMonedasBilletes = new Text[5];

    /// <summary>
    /// Found by name, unlike latinosDelJuego, which is set in the inspector; availability flags are
    /// kept on these five.
    /// </summary>
    private SND_MAS2_Latinos[] latinosPresionables = new SND_MAS2_Latinos[5];

    [Header("GameObjects que pertecen a la parte de responder")]
    [Space]
    [SerializeField]
    private GameObject[] objetosQueSeanDelCanvasInGame;
    [SerializeField]
    private GameObject[] objetosPertenecientesAlInGame;

    [Space]
    [SerializeField]
    private GameObject canvasContadorBuenasMalas;
    [SerializeField]
    private GameObject gameObjectTxtNivelActual;

    /// <summary>
    /// Each holds the typed count times its denomination, so a 7 in the hundreds field stores 700.
    /// </summary>
    private int valor1Nivel3;
    private int valor2Nivel3;
    private int valor3Nivel3;
    private int valor4Nivel3;
    private int valor5Nivel3;
    /// <summary>
    /// Cleared as soon as a payment is judged, so a second press cannot judge the same situation
    /// twice; ActivarPuedoPagar sets it again.
    /// </summary>
    private bool puedoPagar = true;

    /// <summary>
    /// Result of the last judged payment; it chooses the feedback animation and whether play
    /// continues at once or waits for the continue button.
    /// </summary>
    private bool noMeEquivoque = true;

    /// <summary>
    /// Set by SetearContinuar and polled each frame by CorrutinaJugadorSeEquivoco, which clears it
    /// again.
    /// </summary>
    private bool botonContinuarPresionado = false;

    /// <summary>
    /// Inspector list used to switch off and re-enable paying; it can hold different objects from
    /// latinosPresionables.
    /// </summary>
    public SND_MAS2_Latinos[] latinosDelJuego;
    [SerializeField]
    private GameObject btnContinuar;

    private Text textoDineroQueMePidenPagar;
    /// <summary>
    /// Price asked at the current place; it is set back to 100000 between situations, when no place
    /// is loaded.
    /// </summary>
    [SerializeField]
    private int DineroQueMePidenPagar = 100000;

    //NIVELES

    private List<Lugar> lugaresNivel1 = new List<Lugar>()
    {
        new Lugar { precios = new int[5]{4350,4530,4330,4305,4503},  nombre = ""},
        new Lugar { precios = new int[5]{2440,2404,2040,2044,2004},  nombre = ""},
        new Lugar { precios = new int[5]{5560,5235,5320,5010,5501},  nombre = ""},
        new Lugar { precios = new int[5]{990,550,405,707,643},       nombre = ""},
        new Lugar { precios = new int[5]{2500,2304,2050,2005,2432},  nombre = ""},
        new Lugar { precios = new int[5]{1740,1654,1540,1405,1030},  nombre = ""},
        new Lugar { precios = new int[5]{3600,3506,3457,3012,3105},  nombre = ""}
    };
    /// <summary>
    /// As for level 1, row r is place number r + 1 and its five prices are the candidates for a
    /// random pick.
    /// </summary>
    private List<Lugar> lugaresNivel2 = new List<Lugar>()
    {
        new Lugar { precios = new int[5]{5420,5240,5042,5402,5204},  nombre = ""},
        new Lugar { precios = new int[5]{3560,3506,3650,3605,3056},  nombre = ""},
        new Lugar { precios = new int[5]{4630,4306,4603,4360,4063},  nombre = ""},
        new Lugar { precios = new int[5]{7410,7140,7401,7041,7104},  nombre = ""},
        new Lugar { precios = new int[5]{6703,6730,6370,6307,6037},  nombre = ""},
        new Lugar { precios = new int[5]{7504,7540,7450,7405,7045},  nombre = ""},
        new Lugar { precios = new int[5]{4201,4210,4012,4021,4120},  nombre = ""}
    };
    /// <summary>
    /// Level 3 prices; the fewest pieces for any of them is the sum of its digits, for example 19
    /// for 4960.
    /// </summary>
    private List<Lugar> lugaresNivel3 = new List<Lugar>()
    {
        new Lugar { precios = new int[5]{4960,4906,4690,4609,4096},  nombre = ""},
        new Lugar { precios = new int[5]{2370,2307,2730,2703,2037},  nombre = ""},
        new Lugar { precios = new int[5]{5350,5530,5305,5503,5035},  nombre = ""},
        new Lugar { precios = new int[5]{3084,3408,3480,3840,3804},  nombre = ""},
        new Lugar { precios = new int[5]{8490,8409,8940,8904,8049},  nombre = ""},
        new Lugar { precios = new int[5]{7530,7503,7350,7305,7053},  nombre = ""},
        new Lugar { precios = new int[5]{6280,6208,6820,6028,6082},  nombre = ""}
    };

    /// <summary>
    /// Ties the manager to button presses and to the character arriving at a place; on arrival it
    /// shows the shop scene, loads the place data and hides the counter canvas, subscribed in that
    /// order.
    /// </summary>
    private void OnEnable()
    {
        SND_MAS2_Latinos.LatinoPresionado += RestarCantidadDeBilletes;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino += MoverObjetosIngameDentroDeLaPantalla;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino += CargarDatosDeLugar;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino += ApagarObjetosCanvas;
    }

    /// <summary>
    /// Removes the same handlers so that the static events hold no reference to a disabled manager.
    /// </summary>
    private void OnDisable()
    {
        SND_MAS2_Latinos.LatinoPresionado -= RestarCantidadDeBilletes;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino -= MoverObjetosIngameDentroDeLaPantalla;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino -= CargarDatosDeLugar;
        SND_MAS2_MovimientoEnMapa.PersonajeLlegoaDestino -= ApagarObjetosCanvas;
    }

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds the method by its string name, so renaming InitGameManager would stop setup
        // without a compile error.
        Invoke("InitGameManager", 0.4f);
    }

    /// <summary>
    /// The order matters: button texts and transforms are cached before
    /// SetearCantidadDeLatinosSegunNivel writes the counts into those texts, and the original
    /// button positions are stored before any level 3 shuffle moves them.
    /// </summary>
    private void InitGameManager()
    {
        // GameObject.Find only returns active objects, so these named objects must be active when
        // setup runs or the GetChild or GetComponent call throws.
        textoLetrero = GameObject.Find("Image_Letrero_Lugar").transform.GetChild(0).GetComponent<Text>();
        Debug.Log(textoLetrero.gameObject.name);
        textoQueHacer = GameObject.Find("Image_Texto_Ingame").transform.GetChild(0).GetComponent<Text>();

        GetPosicionesBotones();
        GetTextosBotones();
        InitLatinosPresionables();
        GetTransformBotones();
        txtDineroQueEstoyPagando = GameObject.Find("txt_dineroQueEstoyPagando").GetComponent<Text>();
        textoDineroQueMePidenPagar = GameObject.Find("txt_dineroQueMePidenPagar").GetComponent<Text>();

        transIconoGeolocalizacion = GameObject.Find("icono_geolocalizacion").GetComponent<Transform>();

        // Value 1 chooses one character sprite and 2 the other; any other value logs an error and
        // keeps the renderer's current sprite.
        if (SND_MAS2_ControllerPersonajeElegido.personajeElegido == 1)
        {
            renderPersonaje.sprite = spritePersonajeNene;
        }
        else if (SND_MAS2_ControllerPersonajeElegido.personajeElegido == 2)
        {
            renderPersonaje.sprite = spritePersonajeNena;
        }
        else
        {
            Debug.LogError("ERROR AL INTENTAR SETEAR SPRITE DE PERSONAJE");
        }
            

        //NIVELES
        preguntasBuenas = 0;
        // Both counters start at zero each time setup runs.
        situacionesCompletadas = 0;
        // Kept so that the place selection panel can be reopened by name after each situation.
        selecLugar =  GameObject.Find("Canvas_Mapa").GetComponent<SND_MAS2_CanvasSeleccionLugar>();

        Debug.Log("NIVEL ACTUAL: " + nivelActual);
        imagenNivelActual = GameObject.Find("Image_nivelActual").GetComponent<Image>();
        PrenderBotonesLugarAlQueIr();
        SetearTextoNivelActual();
        SetearCantidadDeLatinosSegunNivel();

        // In level 2 each of the five slots hides its first child and moves 0.451 to the left:
        // slots 0–2 go to x = 3.630 and slots 3–4 to x = 6.765. Other levels show that child and
        // use 4.081 and 7.216, so both branches set the state explicitly.
        if (nivelActual == Niveles.Nivel2)
        {
            for (int i = 0; i < 5; i++)
            {
                objetosPertenecientesAlInGame[0].transform.GetChild(i).GetChild(0).gameObject.SetActive(false);

                float distancia = 0.451f;

                if (i<3)
                {
                    Transform pos = objetosPertenecientesAlInGame[0].transform.GetChild(i);
                    pos.localPosition = new Vector3(4.081f - distancia, pos.position.y, pos.position.z);
                }
                else
                {
                    Transform pos = objetosPertenecientesAlInGame[0].transform.GetChild(i);
                    pos.localPosition = new Vector3(7.216f - distancia, pos.position.y, pos.position.z);
                }
                    
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                objetosPertenecientesAlInGame[0].transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
                if (i < 3)
                {
                    Transform pos = objetosPertenecientesAlInGame[0].transform.GetChild(i);
                    pos.localPosition = new Vector3(4.081f, pos.position.y, pos.position.z);
                }
                else
                {
                    Transform pos = objetosPertenecientesAlInGame[0].transform.GetChild(i);
                    pos.localPosition = new Vector3(7.216f, pos.position.y, pos.position.z);
                }

            }
        }

        // The shop scene starts hidden and map movement is allowed, so the first step is choosing
        // a place.
        MoverObjetosIngameFueraDeLaPantalla();

        // Only levels 1 to 3 have a group of place markers; any other value logs an error and
        // moves nothing.
        switch (nivelActual)
        {
            case Niveles.Nivel1:
                MoverObjetosPosicionesDentroDePantalla(1);
                break;

            case Niveles.Nivel2:
                MoverObjetosPosicionesDentroDePantalla(2);
                break;

            case Niveles.Nivel3:
                MoverObjetosPosicionesDentroDePantalla(3);
                break;

            default:
                Debug.LogError("ERROR AL MOVER LAS POSICIONES DE LOS OBJETOS LUGAR");
                break;
        }
    }

    /// <summary>
    /// Canvas_Mapa child 1, child 1 holds one group of place buttons per level; only the current
    /// level's group is switched on, and the others are left as they are.
    /// </summary>
    private void PrenderBotonesLugarAlQueIr()
    {
        GameObject parent = GameObject.Find("Canvas_Mapa").transform.GetChild(1).GetChild(1).gameObject;

        if(nivelActual == Niveles.Nivel1)
        {
            parent.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if(nivelActual == Niveles.Nivel2)
        {
            parent.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if(nivelActual == Niveles.Nivel3)
        {
            parent.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Debug key: L logs the current level.
        if (Input.GetKeyDown(KeyCode.L))
        {
            Debug.Log(nivelActual);
        } 
    }

    /// <summary>
    /// Builds each button name by appending i zeros, so i = 2 gives "100Latinos"; the count text
    /// sits at child 0, child 1 of that button.
    /// </summary>
    private void GetTextosBotones()
    {
        for (int i = 0; i < 5; i++)
        {
            string nombreConsultado = "1";

            for (int y = 0; y < i; y++)
            {
                nombreConsultado += "0";
            }
            nombreConsultado += "Latinos";

            GameObject botonesLatinos = GameObject.Find(nombreConsultado);
            textosBotonesMonedasBilletes[i] = botonesLatinos.transform.GetChild(0).GetChild(1).GetComponent<Text>();
        }
    }

    /// <summary>
    /// Stores world x and z so that HacerShufleDeBotones can hand the same five spots back out in a
    /// new order.
    /// </summary>
    private void GetPosicionesBotones()
    {
        for (int i = 0; i < 5; i++)
        {
            string nombreConsultado = "1";

            for (int y = 0; y < i; y++)
            {
                nombreConsultado += "0";
            }
            nombreConsultado += "Latinos";

            GameObject botonesLatinos = GameObject.Find(nombreConsultado);
            posicionesBotonesShufle[i].x = botonesLatinos.transform.position.x;
            posicionesBotonesShufle[i].z = botonesLatinos.transform.position.z;
        }

        for (int i = 0; i < posicionesBotonesShufle.Count; i++)
        {
            Debug.Log("X: " + posicionesBotonesShufle[i].x + " Z:" + posicionesBotonesShufle[i].z);
        }
    }

    /// <summary>
    /// Caches the transforms so that a shuffle can move the buttons without searching by name
    /// again.
    /// </summary>
    private void GetTransformBotones()
    {
        for (int i = 0; i< 5; i++)
        {
            string nombreConsultado = "1";

            for (int y = 0; y < i; y++)
            {
                nombreConsultado += "0";
            }
            nombreConsultado += "Latinos";

            GameObject botonesLatinos = GameObject.Find(nombreConsultado);
            posBotonesLatinos[i] = botonesLatinos.transform;
        }
    }

    /// <summary>
    /// Deals a random order without repeats: each pass draws an index into the shrinking lists,
    /// takes that position and, at the same index, its 1-based slot number. If the first draw is 2,
    /// button 0 gets slot 3's position and route 3. Working on copies leaves
    /// posicionesBotonesShufle unchanged for the next shuffle.
    /// </summary>
    private void HacerShufleDeBotones(List<PosBotones> posicionOriginales)
    {
        List<int> auxInt = new List<int>() { 1, 2, 3, 4, 5 };
        List<int> rutasGeneradas = new List<int>();

        for (int i = 0; i < posicionesBotonesShufle.Count; i++)
        {
            Debug.Log(i+"asdasdasd");
        }
        //Desordenar las posiciones
        List<PosBotones> auxiliar = new List<PosBotones>();
        for (int i = 0; i < posicionOriginales.Count; i++)
        {
            auxiliar.Add(posicionOriginales[i]);
        }
        List<PosBotones> posProcesadas = new List<PosBotones>();

        Debug.Log("AHHH");

        // Five draws empty both lists exactly, so the input must hold five positions, just as
        // auxInt holds five numbers.
        while(posProcesadas.Count < 5)
        {
            int indiceAleatorio = UnityEngine.Random.Range(0, auxiliar.Count);
            Debug.Log(indiceAleatorio);
            posProcesadas.Add(auxiliar[indiceAleatorio]);
            auxiliar.RemoveAt(indiceAleatorio);

            
            rutasGeneradas.Add(auxInt[indiceAleatorio]);
            auxInt.RemoveAt(indiceAleatorio);
        }

        foreach (var item in posProcesadas)
        {
            Debug.Log(item.x);
        }

        // Buttons are moved first and their route numbers then match the slots they received.
        CambiarPosicionLatinos(posProcesadas);
        CambiarRutaAUsar(rutasGeneradas);
    }

    /// <summary>
    /// Writes the stored world x and z as local coordinates, with y fixed at 1.
    /// </summary>
    private void CambiarPosicionLatinos(List<PosBotones> posicionesNuevas)
    {
        for (int i = 0; i < 5; i++)
        {
            posBotonesLatinos[i].localPosition = new Vector3(posicionesNuevas[i].x, 1f, posicionesNuevas[i].z);
        }
    }

    /// <summary>
    /// Button i gets the route number drawn for it, which is the original slot its new position
    /// came from.
    /// </summary>
    private void CambiarRutaAUsar(List<int> rutas)
    {
        for (int i = 0; i < 5; i++)
        {
            latinosPresionables[i].numeroRuta = rutas[i];
        }
    }
    #region FUNCIONES DE LAS MONEDAS Y BILLETES

    /// <summary>
    /// Fills the array in denomination order 1 to 10000 and starts with every button allowed to
    /// create money.
    /// </summary>
    private void InitLatinosPresionables()
    {
        latinosPresionables[0] = GameObject.Find("1Latinos").GetComponent<SND_MAS2_Latinos>();
        latinosPresionables[1] = GameObject.Find("10Latinos").GetComponent<SND_MAS2_Latinos>();
        latinosPresionables[2] = GameObject.Find("100Latinos").GetComponent<SND_MAS2_Latinos>();
        latinosPresionables[3] = GameObject.Find("1000Latinos").GetComponent<SND_MAS2_Latinos>();
        latinosPresionables[4] = GameObject.Find("10000Latinos").GetComponent<SND_MAS2_Latinos>();

        PuedoInstanciarDinero();
    }

    #endregion

    #region MOVER COSAS DIFERENTES DE LA TABLET

    /// <summary>
    /// Ends a shop visit: the NPC goes back off-screen, map movement is allowed again, scene
    /// objects move to x = -30 and canvas objects are switched off.
    /// </summary>
    private void MoverObjetosIngameFueraDeLaPantalla()
    {
        SacarNPCCompraDeLaPantalla();
        SND_MAS2_MovimientoEnMapa.puedoMoverme = true;
        foreach (GameObject obj in objetosPertenecientesAlInGame)
        {
            obj.transform.position = new Vector3(-30, 0, 0);
        }
        foreach (GameObject obj in objetosQueSeanDelCanvasInGame)
        {
            obj.SetActive(false);
        }

        Debug.Log("Objetos InGame se movieron FUERA de la pantalla");
    }

    /// <summary>
    /// Starts a shop visit on arrival: the location icon moves to (-20, 8, 0), scene objects move
    /// to the origin and canvas objects are switched on.
    /// </summary>
    private void MoverObjetosIngameDentroDeLaPantalla()
    {
        transIconoGeolocalizacion.position = new Vector3(-20, 8, 0);
        foreach (GameObject obj in objetosPertenecientesAlInGame)
        {
            obj.transform.position = new Vector3(0, 0, 0);
        }
        foreach (GameObject obj in objetosQueSeanDelCanvasInGame)
        {
            obj.SetActive(true);
        }

        

        Debug.Log("Objetos InGame se movieron DENTRO de la pantalla");
    }

    /// <summary>
    /// Brings the level's marker group, child nivel − 1 of the object tagged PosicionesNiveles, to
    /// local (0, 8, 0). For a level outside 1–3 the parent stays null and the last line throws
    /// after the error is logged.
    /// </summary>
    private void MoverObjetosPosicionesDentroDePantalla(int nivel)
    {
        GameObject parentObjects = null;

        switch (nivel)
        {
            case 1:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(0).gameObject;
                break;

            case 2:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(1).gameObject;
                break;

            case 3:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(2).gameObject;
                break;
            default:
                Debug.LogError("ERROR AL BUSCAR EL OBJETOI PARENT DE LAS POSICIONES");
                break;
        }    
        parentObjects.transform.localPosition = new Vector3(0, 8, 0);
    }

    /// <summary>
    /// Same lookup as above, but it sends the group to local z = 30.
    /// </summary>
    private void MoverObjetosPosicionesFueraDePantalla(int nivel)
    {
        GameObject parentObjects = null;
        switch (nivel)
        {
            case 1:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(0).gameObject;
                break;

            case 2:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(1).gameObject;
                break;

            case 3:
                parentObjects = GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(2).gameObject;
                break;
            default:
                Debug.LogError("ERROR AL BUSCAR EL OBJETOS PARENT DE LAS POSICIONES");
                break;
        }
        parentObjects.transform.localPosition = new Vector3(0, 8, 30);
    }

    /// <summary>
    /// The counter and level label are hidden during a shop visit and shown again by
    /// PrenderObjetosCanvas when it ends.
    /// </summary>
    private void ApagarObjetosCanvas()
    {
        canvasContadorBuenasMalas.SetActive(false);
        gameObjectTxtNivelActual.SetActive(false);
    }

    private void PrenderObjetosCanvas()
    {
        canvasContadorBuenasMalas.SetActive(true);
        gameObjectTxtNivelActual.SetActive(true);
    }

    #endregion

    private void PuedoInstanciarDinero()
    {
        foreach (SND_MAS2_Latinos item in latinosPresionables)
        {
            item.puedoIntanciarDinero = true;
        }
    }

    /// <summary>
    /// Handles one piece press: one piece of that value leaves the wallet, joins the payment and
    /// its value is added to the total. The texts are then refreshed, and a denomination whose
    /// wallet count has reached 0 can no longer create money.
    /// </summary>
    private void RestarCantidadDeBilletes(SND_MAS2_Latinos.ValorLatino valor) 
    {
        switch (valor)
        {
            case SND_MAS2_Latinos.ValorLatino.Uno:
                latinos1--;
                pagandoLatinos1++;
                SumarDineroAPagar(1);
                break;

            case SND_MAS2_Latinos.ValorLatino.Diez:
                latinos10--;
                pagandoLatinos10++;
                SumarDineroAPagar(10);
                break;

            case SND_MAS2_Latinos.ValorLatino.Cien:
                latinos100--;
                pagandoLatinos100++;
                SumarDineroAPagar(100);
                break;

            case SND_MAS2_Latinos.ValorLatino.Mil:
                latinos1000--;
                pagandoLatinos1000++;
                SumarDineroAPagar(1000);
                break;

            case SND_MAS2_Latinos.ValorLatino.DiezMil:
                latinos10000--;
                pagandoLatinos10000++;
                SumarDineroAPagar(10000);
                break;

            default:
                Debug.LogError("ERROR AL INTENTAR RESTAR DINERO");
                break;
        }

        ActualizarTextoDineroQueVoyAPagar();
        ActualizarTextosBilletesMonedas();

        CheckSiSePuedenUsarLatinosPresionables();
    }

    /// <summary>
    /// Keeps each button's flag in line with its wallet count: off at 0 or below and on above 0,
    /// writing only when the flag differs. In level 1 the single 10000 piece turns its button off
    /// after one press and back on when the payment is returned.
    /// </summary>
    private void CheckSiSePuedenUsarLatinosPresionables()
    {
        if (latinos1 <= 0 && latinosPresionables[0].puedoIntanciarDinero)
        {
            latinosPresionables[0].puedoIntanciarDinero = false;
        }
        else if (latinos1 > 0 && !latinosPresionables[0].puedoIntanciarDinero)
        {
            latinosPresionables[0].puedoIntanciarDinero = true;
        }

        if (latinos10 <= 0 && latinosPresionables[1].puedoIntanciarDinero)
        {
            latinosPresionables[1].puedoIntanciarDinero = false;
        }
        else if (latinos10 > 0 && !latinosPresionables[1].puedoIntanciarDinero)
        {
            latinosPresionables[1].puedoIntanciarDinero = true;
        }

        if (latinos100 <= 0 && latinosPresionables[2].puedoIntanciarDinero)
        {
            latinosPresionables[2].puedoIntanciarDinero = false;
        }
        else if (latinos100 > 0 && !latinosPresionables[2].puedoIntanciarDinero)
        {
            latinosPresionables[2].puedoIntanciarDinero = true;
        }

        if (latinos1000 <= 0 && latinosPresionables[3].puedoIntanciarDinero)
        {
            latinosPresionables[3].puedoIntanciarDinero = false;
        }
        else if (latinos1000 > 0 && !latinosPresionables[3].puedoIntanciarDinero)
        {
            latinosPresionables[3].puedoIntanciarDinero = true;
        }

        if (latinos10000 <= 0 && latinosPresionables[4].puedoIntanciarDinero)
        {
            latinosPresionables[4].puedoIntanciarDinero = false;
        }
        else if (latinos10000 > 0 && !latinosPresionables[4].puedoIntanciarDinero)
        {
            latinosPresionables[4].puedoIntanciarDinero = true;
        }
    }

    /// <summary>
    /// Text slots follow the same 1-to-10000 order as the button arrays.
    /// </summary>
    private void ActualizarTextosBilletesMonedas()
    {
        textosBotonesMonedasBilletes[0].text = "" + latinos1;
        textosBotonesMonedasBilletes[1].text = "" + latinos10;
        textosBotonesMonedasBilletes[2].text = "" + latinos100;
        textosBotonesMonedasBilletes[3].text = "" + latinos1000;
        textosBotonesMonedasBilletes[4].text = "" + latinos10000;
    }

    private void SumarDineroAPagar(int dineroASumar)
    {
        dineroAPagar += dineroASumar;
    }

    /// <summary>
    /// Level 3 entry point for an input field: empty text counts as 0, and text that is not an
    /// integer makes int.Parse throw. The denomination comes from the SND_MAS2_Latinos two parents
    /// up. The total is rebuilt from all five fields, so editing a field replaces its old value: 4
    /// thousands and 9 hundreds give 4900.
    /// </summary>
    public void SumarDineroAPagarNivel3(InputField input)
    {
        int dineroAIngresar = 0;
        if (input.text.Length > 0)
        {
            dineroAIngresar = int.Parse(input.text);
        }

        switch (input.gameObject.transform.parent.parent.GetComponent<SND_MAS2_Latinos>().miValorEnLatinos)
        {
            case SND_MAS2_Latinos.ValorLatino.Uno:
                valor1Nivel3 = dineroAIngresar;
                break;

            case SND_MAS2_Latinos.ValorLatino.Diez:
                valor2Nivel3 = dineroAIngresar * 10;
                break;

            case SND_MAS2_Latinos.ValorLatino.Cien:
                valor3Nivel3 = dineroAIngresar * 100;
                break;

            case SND_MAS2_Latinos.ValorLatino.Mil:
                valor4Nivel3 = dineroAIngresar * 1000;
                break;

            case SND_MAS2_Latinos.ValorLatino.DiezMil:
                valor5Nivel3 = dineroAIngresar * 10000;
                break;

            default:
                Debug.Log("ERROR AL AGREGAR DINERO EN NIVEL 3");
                break;
        }

        dineroAPagar = valor1Nivel3 + valor2Nivel3 + valor3Nivel3 + valor4Nivel3 + valor5Nivel3;
        ActualizarTextoDineroQueVoyAPagar();

        Debug.Log(dineroAIngresar);
    }

    /// <summary>
    /// Pads the total to five digits after "$": 7 shows "$00007", 345 shows "$00345", 0 shows
    /// "$00000", and 10000 or more gets no padding.
    /// </summary>
    private void ActualizarTextoDineroQueVoyAPagar()
    {
        string text;
        if (dineroAPagar == 0)
        {
            text = "$00000";
        }
        else if (dineroAPagar < 10)
        {
            text = "$0000";
            text = text + dineroAPagar;
        }
        else if (dineroAPagar >= 10 && dineroAPagar < 100)
        {
            text = "$000";
            text = text + dineroAPagar;
        }
        else if (dineroAPagar >= 100 && dineroAPagar < 1000)
        {
            text = "$00";
            text = text + dineroAPagar;
        }
        else if (dineroAPagar >= 1000 && dineroAPagar < 10000)
        {
            text = "$0";
            text = text + dineroAPagar;
        }
        else if (dineroAPagar >= 10000)
        {
            text = "$";
            text = text + dineroAPagar;
        }
        else
        {
            text = "$";
            text = text + dineroAPagar;
        }


        txtDineroQueEstoyPagando.text = text;
    }

    /// <summary>
    /// Only stops map movement; nothing else happens here.
    /// </summary>
    public static void LugarElegidoEnMapa(string lugarElegido)
    {
        SND_MAS2_MovimientoEnMapa.puedoMoverme = false;
    }

    /// <summary>
    /// Arrival handler: level 2 refills the wallet on every visit. The place code gives level and
    /// place, so with '2' at index 1 and '5' at index 4 the price is one of the five in
    /// lugaresNivel2[4]. A non-digit char makes int.Parse throw, and a place digit outside 1–7
    /// makes the list index throw.
    /// </summary>
    private void CargarDatosDeLugar()
    {
        if (nivelActual == Niveles.Nivel2)
        {
            SetearCantidadDeLatinosSegunNivel();
        }

        char k = codigoLugarEnElQueEstoy[1];
        char l = codigoLugarEnElQueEstoy[4];

        int nivelAInsertar    = int.Parse(k.ToString());
        int lugarAInsertar    = int.Parse(l.ToString());
        
        // Turns the 1-based place digit into a row index; the name and sign helpers take it back
        // as 1-based.
        lugarAInsertar = lugarAInsertar - 1;

        switch (nivelAInsertar)
        {
            case 1:
                DineroQueMePidenPagar = lugaresNivel1[lugarAInsertar].precios[UnityEngine.Random.Range(0, 5)];
                MoverNPCCompraAPantalla(1, lugarAInsertar);
                CambiarTextoLugarEnElQueEstoy(1, lugarAInsertar + 1);
                CambiarSpriteLetreroSegunLugar(1, lugarAInsertar + 1, spritesLetreroLugar, imagenLetreroLugar);
                break;

            case 2:
                DineroQueMePidenPagar = lugaresNivel2[lugarAInsertar].precios[UnityEngine.Random.Range(0, 5)];
                MoverNPCCompraAPantalla(2, lugarAInsertar);
                CambiarTextoLugarEnElQueEstoy(2, lugarAInsertar + 1);
                CambiarSpriteLetreroSegunLugar(3, lugarAInsertar + 1, spritesLetreroLugar, imagenLetreroLugar);
                break;

            case 3:
                DineroQueMePidenPagar = lugaresNivel3[lugarAInsertar].precios[UnityEngine.Random.Range(0, 5)];
                MoverNPCCompraAPantalla(3, lugarAInsertar);
                CambiarTextoLugarEnElQueEstoy(3, lugarAInsertar + 1);
                CambiarSpriteLetreroSegunLugar(3, lugarAInsertar + 1, spritesLetreroLugar, imagenLetreroLugar);
                break;

            default:
                Debug.LogError("ERROR AL SETEAR EL DINERO QUE ME PIDEN PAGAR");
                break;
        }
        ActualizarTextoDineroQueMePidenPagar();

        // Level 3 pays only by typing amounts: the buttons are shuffled, the fields reset to "0",
        // and each piece collider is switched off together with a child object of its button.
        if (nivelActual == Niveles.Nivel3)
        {
            //INICIALIZAR LOS INPUTS
            Debug.Log("SHUFLE!!");
            HacerShufleDeBotones(posicionesBotonesShufle);

            //INPUTS
            foreach (GameObject item in inputsTextoNivel3)
            {
                item.GetComponent<InputField>().text = "0";
            }

            //COLLIDERS BOTONES LATINOS
            foreach (BoxCollider item in collidersLatinos)
            {
                item.gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                item.enabled = false;
            }
        }
        else
        {
            foreach (GameObject item in inputsTextoNivel3)
            {
               item.SetActive(false); 
            }
        }
    }

    /// <summary>
    /// Every level and place gets sprite 0 except level 1 place 6, which gets sprite 1; an index
    /// outside 1–7 only logs.
    /// </summary>
    private void CambiarSpriteLetreroSegunLugar(int nivel, int indexLugar, Sprite[] spritesQuePuedoUsar, Image componenteImagenLetrero)
    {
        switch (nivel)
        {
            case 1:
                switch (indexLugar)
                {
                    case 1: //TEATRO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 2: //PLANETARIO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 3: //ESTADIO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 4: //JUEGOS ELECTRONICOS
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 5: //GRANJA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 6: //HELADERIA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[1];
                        break;
                    case 7: //COMICS
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;

                    default:
                        Debug.Log("ERROR AL CAMBIAR IMAGEN LUGAR");
                        break;
                }
                break;

            case 2:
                switch (indexLugar)
                {
                    case 1: //CIRCO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 2: //TITERES
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 3: //PARQUE
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 4: //ACUARIO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 5: //PISTA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 6: //BOWLING
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 7: //MUSICA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;

                    default:
                        Debug.Log("ERROR AL CAMBIAR IMAGEN LUGAR");
                        break;
                }
                break;

            case 3:
                switch (indexLugar)
                {
                    case 1:// TALLER DE ARTE
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 2: //FERIA DEL LIBRO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 3: //CINE 3D
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 4: //CENTRO ROBOTICA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 5: //PISCINA
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 6: //TORRE
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;
                    case 7: //MUSEO
                        componenteImagenLetrero.overrideSprite = spritesQuePuedoUsar[0];
                        break;

                    default:
                        Debug.Log("ERROR AL CAMBIAR IMAGEN LUGAR");
                        break;
                }
                break;

            default:
                Debug.Log("ERROR AL DETERMINAR EL NIVEL PARA CAMBIAR IMAGEN DE LETRERO");
                break;
        }
    } 

    /// <summary>
    /// Sets the level's instructions (change given in level 1, exact amount in level 2, exact
    /// amount with the fewest pieces in level 3) and the place name. An unknown index logs an error
    /// and writes an empty name.
    /// </summary>
    private void CambiarTextoLugarEnElQueEstoy(int nivel, int indexLugar)
    {
        string textoQueHaceNPC = "";
        string nombreLugar = "";

        switch (nivel)
        {
            case 1:
                textoQueHaceNPC = "¡Hola!, para poder entrar debes pagar el precio indicado. \n No te preocupes de pagar de más, te daré vuelto.";
                switch (indexLugar)
                {
                    case 1: //TEATRO
                        nombreLugar = "Teatro";
                        break;
                    case 2: //PLANETARIO
                        nombreLugar = "Planetario";
                        break;
                    case 3: //ESTADIO
                        nombreLugar = "Estadio";
                        break;
                    case 4: //JUEGOS ELECTRONICOS
                        nombreLugar = "Juegos electrónicos";
                        break;
                    case 5: //GRANJA
                        nombreLugar = "Granja";
                        break;
                    case 6: //HELADERIA
                        nombreLugar = "Heladería";
                        break;
                    case 7: //COMICS
                        nombreLugar = "Tienda de cómics";
                        break;
                    default:
                        Debug.LogError("ERROR AL CAMBIAR TEXTO LUGAR");
                        break;
                }
                break;

            case 2:
                textoQueHaceNPC = "¡Hola!, para poder entrar debes pagar el precio indicado. \n No tenemos vuelto, así que debes pagar la cantidad justa.";
                switch (indexLugar)
                {
                    case 1: //CIRCO
                        nombreLugar = "Circo";
                        break;
                    case 2: //TITERES
                        nombreLugar = "Show de títeres";
                        break;
                    case 3: //PARQUE
                        nombreLugar = "Parque de diversiones";
                        break;
                    case 4: //ACUARIO
                        nombreLugar = "Acuario";
                        break;
                    case 5: //PISTA
                        nombreLugar = "Pista de patinaje";
                        break;
                    case 6: //BOWLING
                        nombreLugar = "Bowling";
                        break;
                    case 7: //MUSICA
                        nombreLugar = "Festival musical";
                        break;
                    default:
                        Debug.LogError("ERROR AL CAMBIAR TEXTO LUGAR");
                        break;
                }
                break;

            case 3:
                textoQueHaceNPC = "¡Hola!, para poder entrar debes pagar el precio indicado. \n No tenemos vuelto, así que debes pagar la cantidad justa. \nAdemás, nos queda poco espacio en la caja registradora, necesitamos que nos pagues con la menor cantidad de billetes y monedas posible.";
                switch (indexLugar)
                {
                    case 1:// TALLER DE ARTE
                        nombreLugar = "Taller de arte";
                        break;
                    case 2: //FERIA DEL LIBRO
                        nombreLugar = "Feria del libro";
                        break;
                    case 3: //CINE 3D
                        nombreLugar = "Cine 3D";
                        break;
                    case 4: //CENTRO ROBOTICA
                        nombreLugar = "Centro de robótica";
                        break;
                    case 5: //PISCINA
                        nombreLugar = "Piscina";
                        break;
                    case 6: //TORRE
                        nombreLugar = "Torre mirador";
                        break;
                    case 7: //MUSEO
                        nombreLugar = "Museo de reliquias";
                        break;
                    default:
                        Debug.LogError("ERROR AL CAMBIAR TEXTO LUGAR");
                        break;
                }
                break;

            default:
                Debug.LogError("ERRO AL DETERMINAR EL NIVEL");
                break;
        }

        textoLetrero.text = nombreLugar;
        textoQueHacer.text = textoQueHaceNPC;
    }

    /// <summary>
    /// Expects one child per level under SND_MAS2_Personajes, each with one NPC per place at the
    /// 0-based place index, and remembers the one shown so that it can be moved away later.
    /// </summary>
    private void MoverNPCCompraAPantalla(int nivel, int indexPersonaje)
    {
        npcActualQueSeEstaMostrando = GameObject.Find("SND_MAS2_Personajes").transform.GetChild(nivel - 1).GetChild(indexPersonaje);
        npcActualQueSeEstaMostrando.position = new Vector3(-6.5f, 0.82f, -0.37f);
    }

    /// <summary>
    /// At setup no NPC has been shown yet, so the null check makes the first call do nothing.
    /// </summary>
    private void SacarNPCCompraDeLaPantalla()
    {
        if(npcActualQueSeEstaMostrando != null)
        {
            npcActualQueSeEstaMostrando.position = new Vector3(-30, 0, 0);
            npcActualQueSeEstaMostrando = null;
        }
    }

    /// <summary>
    /// Sprite index is the level number minus 1.
    /// </summary>
    private void SetearTextoNivelActual()
    {
        switch (nivelActual)
        {
            case Niveles.Nivel1:
                imagenNivelActual.overrideSprite = spritesNiveles[0];
                break;

            case Niveles.Nivel2:
                imagenNivelActual.overrideSprite = spritesNiveles[1];
                break;

            case Niveles.Nivel3:
                imagenNivelActual.overrideSprite = spritesNiveles[2];
                break;

            default:
                Debug.LogError("ERROR AL SETEAR EL TEXTO DEL NIVEL ACTUAL");
                break;
        }
    }

    /// <summary>
    /// Level 1 holds 10 + 90 + 900 + 9000 + 10000 = 20000, above every level 1 price; level 2 gets
    /// 9999 of each piece; level 3 gets nine of each, 99999 in total.
    /// </summary>
    private void SetearCantidadDeLatinosSegunNivel()
    {
        switch (nivelActual)
        {
            case Niveles.Nivel1:
                latinos1 = 10;
                latinos10 = 9;
                latinos100 = 9;
                latinos1000 = 9;
                latinos10000 = 1;
                break;

            case Niveles.Nivel2:
                latinos1 = 9999;
                latinos10 = 9999;
                latinos100 = 9999;
                latinos1000 = 9999;
                latinos10000 = 9999;
                break;

            case Niveles.Nivel3:
                latinos1 = 9;
                latinos10 = 9;
                latinos100 = 9;
                latinos1000 = 9;
                latinos10000 = 9;
                break;

            default:
                Debug.LogError("NO SE PUEDE ASIGNAR EL DINERO");
                break;
        }
        SetearTextoCantidadesDinero();
    }

    private void SetearTextoCantidadesDinero()
    {
        ActualizarTextosBilletesMonedas();
    }

    /// <summary>
    /// Returns every piece in the payment to the wallet and clears the total. Because the flag
    /// check re-enables buttons, a payment already being judged (puedoPagar false) switches them
    /// off again 0.01 s later. In level 3 the typed fields are set back to "0".
    /// </summary>
    public void DevolverDineroQueEstoyPagando()
    {
        latinos1 += pagandoLatinos1;
        latinos10 += pagandoLatinos10;
        latinos100 += pagandoLatinos100;
        latinos1000 += pagandoLatinos1000;
        latinos10000 += pagandoLatinos10000;

        pagandoLatinos1 = 0;
        pagandoLatinos10 = 0;
        pagandoLatinos100 = 0;
        pagandoLatinos1000 = 0;
        pagandoLatinos10000 = 0;

        dineroAPagar = 0;

        ActualizarTextoDineroQueVoyAPagar();
        ActualizarTextosBilletesMonedas();

        CheckSiSePuedenUsarLatinosPresionables();

        if (!puedoPagar)
        {
            Invoke("DesactivarLatinos", 0.01F);
        }

        if (nivelActual == Niveles.Nivel3)
        {
            foreach (GameObject item in inputsTextoNivel3)
            {
                item.GetComponent<InputField>().text = "0";
            }
        }
        
    }
    /// <summary>
    /// Turns off paying on every piece in the inspector list.
    /// </summary>
    private void DesactivarLatinos()
    {
        foreach (SND_MAS2_Latinos item in latinosDelJuego)
        {
            item.DesactivarPago();
        }
    }

    /// <summary>
    /// Public entry point for the pay button. A payment is judged only when paying is allowed and
    /// the total is above 0; otherwise a hint animation plays.
    /// </summary>
    public void IntentarPagar()
    {
        if (puedoPagar && dineroAPagar > 0)
        {
            // Set before judging, so every path below leaves paying blocked until it is turned
            // back on.
            puedoPagar = false;
            noMeEquivoque = true;

            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    // Level 1 accepts paying more, with change: 5000 for a 4350 price is correct
                    // and returns 650. Paying less returns the pieces and counts as wrong.
                    if (dineroAPagar >= DineroQueMePidenPagar)
                    {
                        Debug.Log("BUENA BUENA!!, CORRECTO, HAY VUELTO");
                        
                        DarVuelto();
                        

                        preguntasBuenas++;
                        SituacionCorrecta();

                        noMeEquivoque = true;
                        DesactivarLatinos();
                    }
                    else
                    {
                        Debug.Log("MALA MALA!!, CHAO");
                        DevolverDineroQueEstoyPagando();
                        SituacionIncorrecta();
                        noMeEquivoque = false;
                    }
                    break;

                case Niveles.Nivel2:
                    // Level 2 accepts only the exact amount; paying more or less both count as
                    // wrong and the pieces are not returned, but the next arrival refills the
                    // wallet.
                    if (dineroAPagar == DineroQueMePidenPagar)
                    {
                        Debug.Log("PAGADO CORRECTAMENTE EN EL NIVEL 2!");
                        preguntasBuenas++;
                        SituacionCorrecta();

                        noMeEquivoque = true;
                        DesactivarLatinos();
                    }
                    else if (dineroAPagar >= DineroQueMePidenPagar)
                    {
                        Debug.Log("PAGADO DE MÁS, NO HAY VUELTO");
                        SituacionIncorrecta();
                        noMeEquivoque = false;

                        DesactivarLatinos();
                    }
                    else
                    {
                        Debug.Log("MAL!!! PAGADO ");
                        SituacionIncorrecta();
                        noMeEquivoque = false;
                        DesactivarLatinos();
                    }
                    break;

                case Niveles.Nivel3:
                    // Level 3 also needs the fewest pieces: for 4960, typing 4, 9 and 6 gives 19
                    // pieces and passes, while 49 hundreds and 6 tens also total 4960 but use 55
                    // pieces and fail.
                    if (dineroAPagar == DineroQueMePidenPagar && CantidadDeBilletesQueEstoyUsandoEnNivel3() == CantidadDeBilletesQueDeboUsarParaPagarNivel3Exacto(DineroQueMePidenPagar))
                    {
                        Debug.Log("YAY PAGASTE BIEN");
                        preguntasBuenas++;
                        SituacionCorrecta();

                        noMeEquivoque = true;
                    }
                    else
                    {
                        Debug.Log("boooo");
                        SituacionIncorrecta();
                        noMeEquivoque = false;
                    }

                    break;

                default:
                    Debug.LogError("ERROR AL INTENTAR PAGAR");
                    break;
            }

            // Pieces in a successful payment are spent here; after a returned payment these counts
            // are already 0.
            pagandoLatinos1 = 0;
            pagandoLatinos10 = 0;
            pagandoLatinos100 = 0;
            pagandoLatinos1000 = 0;
            pagandoLatinos10000 = 0;

            // Incremented after the counter image for this situation was marked, so situation 0
            // marks image 0.
            situacionesCompletadas++;

            if (noMeEquivoque)
            {
                animBuenaMala.Play("MuyBien");
            }
            else
            {
                animBuenaMala.Play("Mala");
            }

            // After the fifth situation the result animation plays 1.6 s later and paying is never
            // turned back on.
            if (situacionesCompletadas >= 5)
            {
                Debug.Log("FIN DE NIVEL!!");
                if (preguntasBuenas >= 3)
                {
                    Invoke("FinNivelGanaste", 1.6f);
                }
                else
                {
                    Invoke("FinNivelPerdiste", 1.6f);
                }
            }
            else
            {
                if (!noMeEquivoque)
                {
                    StartCoroutine(CorrutinaJugadorSeEquivoco());
                }
                else
                {
                    // After a correct answer the scene hides at 3 s, the place panel opens at 2.9
                    // s through its own Invoke, and paying reopens at 5 s, so a new place can be
                    // chosen before paying is possible.
                    StartCoroutine(ActivarPuedoPagar(5));
                    Invoke("MoverObjetosIngameFueraDeLaPantalla", 3);
                    Invoke("PrenderObjetosCanvas", 3);
                    selecLugar.Invoke("MostrarSeleccionLugarAlQueIr", 2.9f);

                    DineroQueMePidenPagar = 100000;
                    dineroAPagar = 0;
                    Invoke("ActualizarTextoDineroQueVoyAPagar", 0.2f);
                }
            }
            Debug.LogError("AGREGAR CORRUTINA EN ESTA PARTE!!!");
        }
        else
        {
            animBuenaMala.Play("AnimDebesPagarParaContinuar");
        }
    }

    /// <summary>
    /// Waits, allows paying again and sets every inspector piece's flag, then schedules the flag
    /// check, which turns off denominations whose wallet count is 0; the check is scheduled once
    /// for each piece.
    /// </summary>
    private IEnumerator ActivarPuedoPagar(float time)
    {
        yield return new WaitForSeconds(time);
        puedoPagar = true;

        foreach (SND_MAS2_Latinos item in latinosDelJuego)
        {
            item.puedoIntanciarDinero = true;
            Invoke("CheckSiSePuedenUsarLatinosPresionables", 0.01f);
        }
    }

    /// <summary>
    /// After a wrong answer the continue button stays up and the coroutine checks the flag each
    /// frame until SetearContinuar is called. It then runs the same reset as a correct answer with
    /// shorter delays and reopens paying after 0.6 s.
    /// </summary>
    private IEnumerator CorrutinaJugadorSeEquivoco()
    {
        //Mostrar boton
        btnContinuar.SetActive(true);
        while (!botonContinuarPresionado)
        {
            yield return new WaitForEndOfFrame();
            Debug.Log("ESPERANDO POR BOTON CONTINUAR");
        }

        if (botonContinuarPresionado)
        {
            Invoke("MoverObjetosIngameFueraDeLaPantalla", 0.5f);
            Invoke("PrenderObjetosCanvas", 0.5f);
            selecLugar.Invoke("MostrarSeleccionLugarAlQueIr", 0.4f);

            DineroQueMePidenPagar = 100000;
            dineroAPagar = 0;
            Invoke("ActualizarTextoDineroQueVoyAPagar", 0.2f);
            btnContinuar.SetActive(false);
            // Cleared so that the next wrong answer waits for a new press.
            botonContinuarPresionado = false;
            StartCoroutine(ActivarPuedoPagar(0.6f));
        }
    }

    /// <summary>
    /// Public hook for the continue button.
    /// </summary>
    public void SetearContinuar()
    {
        botonContinuarPresionado = true;
    }

    private void FinNivelGanaste()
    {
        animFinNivel.Play("AnimFinNivelSuperado");
    }

    private void FinNivelPerdiste()
    {
        animFinNivel.Play("AnimFinNivelNoSuperado");
    }

    private void SituacionCorrecta()
    {
        CambiarSpriteBuenasMalas(true);
    }

    private void SituacionIncorrecta()
    {
        CambiarSpriteBuenasMalas(false);
    }

    /// <summary>
    /// Must run before situacionesCompletadas is incremented; the five images cover indices 0 to 4.
    /// </summary>
    private void CambiarSpriteBuenasMalas(bool buena)
    {
        if (buena)
        {
            imagenContadoresBuenasMalas[situacionesCompletadas].overrideSprite = spriteBuena;
        }
        else
        {
            imagenContadoresBuenasMalas[situacionesCompletadas].overrideSprite = spriteMala;
        }
    }

    /// <summary>
    /// The divisions lose nothing because SumarDineroAPagarNivel3 stores each field as an exact
    /// multiple of its denomination.
    /// </summary>
    private int CantidadDeBilletesQueEstoyUsandoEnNivel3()
    {
        // Counts the pieces typed for each denomination; each field holds its count times the
        // denomination. Example: 4 thousands, 9 hundreds and 6 tens for 4960 are 19 pieces.
        int valorRetorno = valor1Nivel3 + valor2Nivel3 / 10 + valor3Nivel3 / 100 + valor4Nivel3 / 1000 + valor5Nivel3 / 10000;
        Debug.Log("La cantidad de billetes que uso son : " + valorRetorno);
        return valorRetorno;
    }

    /// <summary>
    /// With powers-of-ten pieces, the fewest pieces for an exact payment is the digit sum: 4960
    /// gives 0 + 6 + 9 + 4 = 19. A price of 0 gives 0 because the loop never runs.
    /// </summary>
    private int CantidadDeBilletesQueDeboUsarParaPagarNivel3Exacto(int dineroQueMePidenPagar)
    {
        int valorRetorno = 0;

        for (int i = dineroQueMePidenPagar; i > 0; i /= 10)
        {
            valorRetorno += i % 10;
            //LE SACAS EL ULTIMO DIGITO A DINEROQUEMEPIDENPAGAR y SE LO SUMAS A VALORRETORNO
        }
        Debug.Log("La cantidad de billetes a ocupar es : " + valorRetorno);
        return valorRetorno;
    }

    /// <summary>
    /// Pays change digit by digit from the right into the matching wallet counts: 5000 − 4350 = 650
    /// adds 0 ones, 5 tens and 6 hundreds. It is only called when the payment covers the price, so
    /// the difference is never negative, and digits beyond the fifth are ignored.
    /// </summary>
    private void DarVuelto()
    {
        char[] digitos = (dineroAPagar - DineroQueMePidenPagar).ToString().ToCharArray();
        if (digitos.Length != 0)
        {
            latinos1 += int.Parse(digitos[digitos.Length - 1].ToString());
            Debug.Log("asd: " + int.Parse(digitos[digitos.Length - 1].ToString()));
            if (digitos.Length > 1)
            {
                latinos10 += int.Parse(digitos[digitos.Length - 2].ToString());
                if (digitos.Length > 2)
                {
                    latinos100 += int.Parse(digitos[digitos.Length - 3].ToString());
                    if (digitos.Length > 3)
                    {
                        latinos1000 += int.Parse(digitos[digitos.Length - 4].ToString());
                        if (digitos.Length > 4)
                        {
                            latinos10000 += int.Parse(digitos[digitos.Length - 5].ToString());
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("ERROR");
        }

        ActualizarTextosBilletesMonedas();
    }

    /// <summary>
    /// Carries at most one group of ten upward per denomination in a single pass: 13 ones become 3
    /// ones and one more ten, but 25 ones only become 15.
    /// </summary>
    private void MoverDineroSegunUnidades()
    {
        if(latinos1 >= 10)
        {
            latinos1 = latinos1 - 10;
            latinos10 = latinos10 + 1;
        }
        if (latinos10 >= 10)
        {
            latinos10 = latinos10 - 10;
            latinos100 = latinos100 + 1;
        }
        if (latinos100 >= 10)
        {
            latinos100 = latinos100 - 10;
            latinos1000 = latinos1000 + 1;
        }
        if (latinos1000 >= 10)
        {
            latinos1000 = latinos1000 - 10;
            latinos10000 = latinos10000 + 1;
        }
    }
    
    /// <summary>
    /// The price is shown without zero padding, so between situations the text reads "$100000".
    /// </summary>
    private void ActualizarTextoDineroQueMePidenPagar()
    {
        string text;

        text = "$";
        text = text + DineroQueMePidenPagar;

        textoDineroQueMePidenPagar.text = text;
    }

    
}
