/*
 * Runs a counting game in Unity. The player picks one of five toy shelves, a random number of toys
 * is shown, and the player types how many there are. Each round goes from iniciarJuego through a
 * fade wait into Comenzarjuego, which builds a case with one of the setCasos methods. getInput and
 * checkAnswer then score the typed number, and MostrarResultado shows the feedback.
 * ApagarResultado then reopens the answer panel, shows the continue button, or fades back to the
 * shelf through volverInicio. The fields juego, intentos, RespuestaEvaluada, buenas and malas are
 * shared by all these steps and decide each branch, and after five rounds volverInicio hands off
 * to NivelFinalizado.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SND_RTA1_Manager1 : MonoBehaviour
{
    //juego actual, formas, fichas, juego 2
    public string JuegoActual;
    /// <summary>
    /// Noun phrase set by Comenzarjuego and placed after the count in the wrong-answer text, as in
    /// "Hay 20 cuerdas".
    /// </summary>
    public string elemento;
    public int buenas;
    public int malas;
    /// <summary>
    /// Number of finished rounds. volverInicio increments it and ends the level when it reaches 5,
    /// and EvaluarEstrella uses it as the star index, so the first round paints estrellasGFX[0].
    /// </summary>
    public int juego=0;
    /// <summary>
    /// emepezarDenuevo only resets the toys when this is above zero; Comenzarjuego and
    /// emepezarDenuevo set it back to 0.
    /// </summary>
    public int acciones=0;
    /// <summary>
    /// Correct count for the current round, set by the setCasos methods and compared against the
    /// typed answer in checkAnswer.
    /// </summary>
    public int numeroContar = 0;
    public int respuesta;
    /// <summary>
    /// True once the round's answer was accepted as correct; ApagarResultado uses it to leave the
    /// round and volverInicio uses it to choose the tick or the cross.
    /// </summary>
    public bool RespuestaEvaluada;
    /// <summary>
    /// After activaTachar or activaArrastrar at most one of tachar and arrastrar is true; both may
    /// be false.
    /// </summary>
    public bool tachar;
    public bool arrastrar;
    public TextMeshProUGUI txtPregunta;
    [SerializeField] private GameObject imagenCelebracionConfetti;
    [SerializeField] private GameObject imagenIntentaloDeNuevo;
    [SerializeField] private GameObject imagenIncorrecto;
    public Sprite spriteEstrellaNeutra;
    public Sprite spriteEstrellaConseguida;
    public Sprite spriteEstrellaNoConseguida;
    public Image[] estrellasGFX;
    public GameObject Interfaz;
    public GameObject Background;
    public GameObject BotonTachar;
    public GameObject BotonArrastrar;
    public GameObject BotonContinuar;
    public GameObject fadeObject;
    public GameObject canvasFinJuego;
    public TMP_InputField inputRespuesta;
    public TextMeshProUGUI textoIncorrecta;
    public Image miniatura;
    public Sprite SprCuerda;
    public Sprite SprAuto;
    public Sprite SprPeluche;
    public Sprite SprMuneca;
    public Sprite SprBalde;
    public GameObject panelGanaste;
    public GameObject panelPerdiste;
    public Sprite SpritePresionado;
    public Sprite SpriteNoPresionado;
    public GameObject ContenedorCuerdas;
    public GameObject ContenedorPeluches;
    public GameObject ContenedorMunecas;
    public GameObject ContenedorAutos;
    public GameObject ContenedorBaldes;
    public GameObject contenedorBotones;
    public Sprite cross;
    public Sprite ticket;
    public Sprite fondo;
    public Sprite fondoAdentro;
    //Juego 1
    public int intentos=1;
    /// <summary>
    /// Resets left for emepezarDenuevo in the current round, refilled to 2 by Comenzarjuego.
    /// </summary>
    public int intentosOrdenar=2;
    //Juego 2
    
    public List<GameObject> Grupo1Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo2Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo3Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo4Cuerdas = new List<GameObject>();
    public List<GameObject> Columna1Peluches = new List<GameObject>();
    public List<GameObject> Columna2Peluches = new List<GameObject>();
    public List<GameObject> Columna3Peluches = new List<GameObject>();
    public List<GameObject> Columna4Peluches = new List<GameObject>();
    public List<GameObject> Fila1Munecas = new List<GameObject>();
    public List<GameObject> Fila2Munecas = new List<GameObject>();
    public List<GameObject> Fila3Munecas = new List<GameObject>();
    public List<GameObject> Fila4Munecas = new List<GameObject>();
    public List<GameObject> Fila1Autos = new List<GameObject>();
    public List<GameObject> Fila2Autos = new List<GameObject>();
    public List<GameObject> Fila3Autos = new List<GameObject>();
    public List<GameObject> Fila4Autos = new List<GameObject>();
    public List<GameObject> Fila5Autos = new List<GameObject>();
    public List<GameObject> Grupo1Baldes = new List<GameObject>();
    public List<GameObject> Grupo2Baldes = new List<GameObject>();
    public List<GameObject> Grupo3Baldes = new List<GameObject>();
    public List<GameObject> Grupo4Baldes = new List<GameObject>();
    public List<GameObject> Grupo5Baldes = new List<GameObject>();
    /// <summary>
    /// Every object activated for the current round; Comenzarjuego replaces it and volverInicio
    /// resets and disables everything in it.
    /// </summary>
    public List<GameObject> Seleccionados = new List<GameObject>();
    /// <summary>
    /// Filled by Start with the five toy containers so activateObjects can show or hide all of them
    /// at once.
    /// </summary>
    public List<GameObject> Contenedores = new List<GameObject>();
    /// <summary>
    /// volverInicio maps indices 1 to 5 to ropes, plush, dolls, cars and buckets; index 0 is only
    /// toggled together with the rest.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    /// <summary>
    /// Indices 0 to 4 follow the same game order as BotonesEstantes 1 to 5.
    /// </summary>
    public List<GameObject> ticketsBotones = new List<GameObject>();
    public List<GameObject> fondos = new List<GameObject>();
    
    /// <summary>
    /// Must run before Comenzarjuego or volverInicio, since both toggle the Contenedores list built
    /// here.
    /// </summary>
    void Start()
    {
        Interfaz.SetActive(false);
        BotonContinuar.SetActive(false);
        Contenedores.Add(ContenedorCuerdas);
        Contenedores.Add(ContenedorPeluches);
        Contenedores.Add(ContenedorMunecas);
        Contenedores.Add(ContenedorAutos);
        Contenedores.Add(ContenedorBaldes);
    }

    /// <summary>
    /// Shows only fondos[0] and reactivates every shelf button; buttons made non-interactable by
    /// volverInicio stay non-interactable.
    /// </summary>
    public void Inicio()
    {
        deactivateExeptOne(fondos,0);
        activateObjects(BotonesEstantes,true);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Picks a total from 19 to 23 (the integer Range excludes its upper bound) and looks up four
    /// group sizes that add up to it. The sizes go to the four groups in random order; for example,
    /// a total of 20 gives sizes 5, 6, 3 and 6.
    /// </summary>
    public void setCasosCuerdas()
    {
        Debug.Log("Casos cuerdas");
        int dado = Random.Range(19, 24);
        numeroContar = dado;
        List<int> Numeros = new List<int>();
        Debug.Log(dado);
        switch (dado)
        {
            case 19:
                Numeros.Add(6);
                Numeros.Add(5);
                Numeros.Add(2);
                Numeros.Add(6);
                break;
            case 20:
                Numeros.Add(5);
                Numeros.Add(6);
                Numeros.Add(3);
                Numeros.Add(6);
                break;
            case 21:
                Numeros.Add(5);
                Numeros.Add(6);
                Numeros.Add(5);
                Numeros.Add(5);
                break;
            case 22:
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(4);
                Numeros.Add(6);
                break;
            case 23:
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(5);
                break;
        }
        // Draws indices 0 to 3 and keeps each new one until all four were seen, which yields a
        // random permutation; repeated draws are simply retried.
        int conteoAleatorios = 0;
        List<int> aleatorios = new List<int>();
        do
        {
            int ale = Random.RandomRange(0, 4);
            if (!aleatorios.Contains(ale))
            {
                aleatorios.Add(ale);
                conteoAleatorios++;
            }
        } while (conteoAleatorios < 4);
        foreach (int i in aleatorios)
        {
            Debug.Log("["+i+"] = "+Numeros[i]);
        }
        // aleatorios[k] picks which size group k+1 gets, so the layout changes between rounds
        // while the total stays numeroContar.
        SetColumnas(Grupo1Cuerdas, Numeros[aleatorios[0]],true);
        SetColumnas(Grupo2Cuerdas, Numeros[aleatorios[1]],true);
        SetColumnas(Grupo3Cuerdas, Numeros[aleatorios[2]],true);
        SetColumnas(Grupo4Cuerdas, Numeros[aleatorios[3]], true);
        Debug.Log(numeroContar);
    }
    
    /// <summary>
    /// Same pattern with totals 14 to 18 over four columns; for example, 17 splits into 5, 4, 3 and
    /// 5.
    /// </summary>
    public void setCasosPeluches()
    {
        Debug.Log("Casos peluches");
        int dado = Random.Range(14, 19);
        numeroContar = dado;
        List<int> Numeros = new List<int>();
        Debug.Log(dado);
        switch (dado)
        {
            case 14:
                Debug.Log("caso_14");
                Numeros.Add(5);
                Numeros.Add(2);
                Numeros.Add(5);
                Numeros.Add(2);
                break;
            case 15:
                Debug.Log("caso_15");
                Numeros.Add(2);
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(5);
                break;
            case 16:
                Debug.Log("caso_16");
                Numeros.Add(5);
                Numeros.Add(4);
                Numeros.Add(2);
                Numeros.Add(5);
                break;
            case 17:
                Debug.Log("caso_17");
                Numeros.Add(5);
                Numeros.Add(4);
                Numeros.Add(3);
                Numeros.Add(5);
                break;
            case 18:
                Debug.Log("caso_18");
                Numeros.Add(5);
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(5);
                break;
        }
        int conteoAleatorios = 0;
        List<int> aleatorios = new List<int>();
        do
        {
            int ale = Random.RandomRange(0, 4);
            if (!aleatorios.Contains(ale))
            {
                aleatorios.Add(ale);
                conteoAleatorios++;
            }
        } while (conteoAleatorios < 4);
        SetColumnas(Columna1Peluches, Numeros[aleatorios[0]],true);
        SetColumnas(Columna2Peluches, Numeros[aleatorios[1]],true);
        SetColumnas(Columna3Peluches, Numeros[aleatorios[2]],true);
        SetColumnas(Columna4Peluches, Numeros[aleatorios[3]],true);
        Debug.Log(numeroContar);
    }
    
    /// <summary>
    /// Here the draw from 1 to 5 is only a case number, and each case sets numeroContar itself; for
    /// example, case 2 sets 12 from rows of 4, 3, 4 and 1.
    /// </summary>
    public void setCasosMunecas()
    {
        Debug.Log("Casos muñecas");
        int dado = Random.Range(1, 6);
        List<int> Numeros = new List<int>();
        Debug.Log(dado);
        switch (dado)
        {
            case 1:
                numeroContar = 7;
                Numeros.Add(1);
                Numeros.Add(2);
                Numeros.Add(1);
                Numeros.Add(3);
                break;
            case 2:
                numeroContar = 12;
                Numeros.Add(4);
                Numeros.Add(3);
                Numeros.Add(4);
                Numeros.Add(1);
                break;
            case 3:
                numeroContar = 16;
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(4);
                break;
            case 4:
                numeroContar = 13;
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(4);
                Numeros.Add(1);
                break;
            case 5:
                numeroContar = 11;
                Numeros.Add(2);
                Numeros.Add(4);
                Numeros.Add(3);
                Numeros.Add(2);
                break;
        }
        int conteoAleatorios = 0;
        List<int> aleatorios = new List<int>();
        do
        {
            int ale = Random.RandomRange(0, 4);
            if (!aleatorios.Contains(ale))
            {
                aleatorios.Add(ale);
                conteoAleatorios++;
            }
        } while (conteoAleatorios < 4);
        foreach (int i in aleatorios)
        {
            Debug.Log("["+i+"] = "+Numeros[i]);
        }
        SetColumnas(Fila1Munecas, Numeros[aleatorios[0]],true);
        SetColumnas(Fila2Munecas, Numeros[aleatorios[1]],true);
        SetColumnas(Fila3Munecas, Numeros[aleatorios[2]],true);
        SetColumnas(Fila4Munecas, Numeros[aleatorios[3]],true);
        Debug.Log(numeroContar);
    }
    
    /// <summary>
    /// Five rows with totals 26 to 30, so the shuffle draws from 0 to 4 and waits for five distinct
    /// indices; a total of 30 fills every row with 6.
    /// </summary>
    public void setCasosAutos()
    {
        Debug.Log("Casos Autos");
        int dado = Random.Range(26, 31);
        numeroContar = dado;
        List<int> Numeros = new List<int>();
        Debug.Log(dado);
        switch (dado)
        {
            case 26:
                Numeros.Add(6);
                Numeros.Add(4);
                Numeros.Add(6);
                Numeros.Add(4);
                Numeros.Add(6);
                break;
            case 27:
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(4);
                Numeros.Add(5);
                Numeros.Add(6);
                break;
            case 28:
                Numeros.Add(6);
                Numeros.Add(4);
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                break;
            case 29:
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(5);
                Numeros.Add(6);
                break;
            case 30:
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                Numeros.Add(6);
                break;
        }
        int conteoAleatorios = 0;
        List<int> aleatorios = new List<int>();
        do
        {
            int ale = Random.RandomRange(0, 5);
            if (!aleatorios.Contains(ale))
            {
                aleatorios.Add(ale);
                conteoAleatorios++;
            }
        } while (conteoAleatorios < 5);
        SetColumnas(Fila1Autos, Numeros[aleatorios[0]],true);
        SetColumnas(Fila2Autos, Numeros[aleatorios[1]],true);
        SetColumnas(Fila3Autos, Numeros[aleatorios[2]], true);
        SetColumnas(Fila4Autos, Numeros[aleatorios[3]], true);
        SetColumnas(Fila5Autos, Numeros[aleatorios[4]], true);
        Debug.Log(numeroContar);
    }

    /// <summary>
    /// Totals 9 to 13 over five groups of 1 to 3 buckets; for example, 12 splits into 3, 3, 3, 2
    /// and 1.
    /// </summary>
    public void setCasosBaldes()
    {
        Debug.Log("Casos Tarros");
        int dado = Random.Range(9, 14);
        numeroContar = dado;
        List<int> Numeros = new List<int>();
        Debug.Log(dado);
        switch (dado)
        {
            case 9:
                Numeros.Add(1);
                Numeros.Add(2);
                Numeros.Add(3);
                Numeros.Add(2);
                Numeros.Add(1);
                break;
            case 10:
                Numeros.Add(1);
                Numeros.Add(2);
                Numeros.Add(3);
                Numeros.Add(3);
                Numeros.Add(1);
                break;
            case 11:
                Numeros.Add(3);
                Numeros.Add(2);
                Numeros.Add(3);
                Numeros.Add(2);
                Numeros.Add(1);
                break;
            case 12:
                Numeros.Add(3);
                Numeros.Add(3);
                Numeros.Add(3);
                Numeros.Add(2);
                Numeros.Add(1);
                break;
            case 13:
                Numeros.Add(2);
                Numeros.Add(2);
                Numeros.Add(3);
                Numeros.Add(3);
                Numeros.Add(3);
                break;
        }
        int conteoAleatorios = 0;
        List<int> aleatorios = new List<int>();
        do
        {
            int ale = Random.RandomRange(0, 5);
            if (!aleatorios.Contains(ale))
            {
                aleatorios.Add(ale);
                conteoAleatorios++;
            }
        } while (conteoAleatorios < 5);
        SetColumnas(Grupo1Baldes, Numeros[aleatorios[0]],true);
        SetColumnas(Grupo2Baldes, Numeros[aleatorios[1]],true);
        SetColumnas(Grupo3Baldes, Numeros[aleatorios[2]],true);
        SetColumnas(Grupo4Baldes, Numeros[aleatorios[3]], true);
        SetColumnas(Grupo5Baldes, Numeros[aleatorios[4]], true);
        Debug.Log(numeroContar);
    }
    
    /// <summary>
    /// Sets the active state of the first cantidad objects and refreshes each one's crossed-out
    /// look through its SND_RTA1_Tachable. Each object is also appended to Seleccionados; with
    /// cantidad 3 the loop touches indices 0, 1 and 2. Every object needs that component.
    /// </summary>
    public void SetColumnas(List<GameObject> lista,int cantidad, bool active)
    {
        Debug.Log("activar "+cantidad+" veces");
        int c = 0;
        do
        {
            Debug.Log("activar " + c);
            lista[c].SetActive(active);
            lista[c].GetComponent<SND_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[c]);
            c++;
        } while (c < cantidad);
    }

    /// <summary>
    /// Turning cross-out mode on switches drag mode off; turning it off leaves drag mode as it was.
    /// Either way the button sprites are refreshed.
    /// </summary>
    public void activaTachar(bool resp)
    {
        tachar = resp;
        if (tachar)
        {
            arrastrar = false;
        }
        checkButtons();
    }
    
    /// <summary>
    /// Mirror of activaTachar: enabling drag mode clears cross-out mode.
    /// </summary>
    public void activaArrastrar(bool resp)
    {
        arrastrar = resp;
        if (arrastrar)
        {
            tachar = false;
        }
        checkButtons();
    }

    /// <summary>
    /// Shows the pressed sprite for each mode that is on and the unpressed sprite otherwise, so the
    /// buttons always match the two flags.
    /// </summary>
    public void checkButtons()
    {
        if (tachar)
        {
            BotonTachar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonTachar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }
        if (arrastrar)
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }
    }

    /// <summary>
    /// Restores the round's toys only if something was done and a reset is left; with
    /// intentosOrdenar at 2, two resets are allowed, and later calls only log. Both modes are
    /// cleared and their buttons shown unpressed before the list is reset.
    /// </summary>
    public void emepezarDenuevo()
    {
        if (acciones > 0)
        {
            acciones = 0;
            if (intentosOrdenar > 0)
            {
                intentosOrdenar--;
                tachar = false;
                arrastrar = false;
                BotonArrastrar.GetComponent<Image>().sprite = SpriteNoPresionado;
                BotonTachar.GetComponent<Image>().sprite = SpriteNoPresionado;
                resetLista(Seleccionados);
            }
            else
            {
                Debug.Log("No tienes mas intentos");
            }
        }
        else
        {
            Debug.Log("Aun no haces nada");
        }
    }
    
    /// <summary>
    /// For each object, clears the crossed flag and calls checktachado so its look matches. It also
    /// clears enCofre and moves the object back to its stored Pinicial. Each object needs both
    /// components.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject i in Lista)
        {
            i.GetComponent<SND_RTA1_Tachable>().tachado = false;
            i.GetComponent<SND_RTA1_Tachable>().checktachado();
            i.GetComponent<SND_RTA1_DragController>().enCofre = false;
            i.transform.position = i.GetComponent<SND_RTA1_Tachable>().Pinicial;
        }
    }
    
    /// <summary>
    /// Disables the Button and drag components while the objects themselves stay active.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject i in Lista)
        {
            i.GetComponent<Button>().enabled = false;
            i.GetComponent<SND_RTA1_DragController>().enabled = false;
        }
    }
    
    /// <summary>
    /// Unparsable text makes TryParse write 0 into respuesta, which checkAnswer treats as no
    /// answer.
    /// </summary>
    public void getInput()
    {
        int.TryParse(inputRespuesta.text, out respuesta);
        Debug.Log("Respuesta "+respuesta);
        checkAnswer(respuesta);
    }
    public void setRespuesta(int resp)
    {
        respuesta = resp;
    }
    public void checkAnswer(int value)
    {
        // Zero means empty or unreadable input: nothing is scored and the answer panel stays open.
        if (value != 0)
        {
            if (value == numeroContar)
            {
                Debug.Log("Ganaste");
                // intentos is 2 on the first try. A correct answer on the second try (intentos 1)
                // still ends the round as correct, but adds nothing to buenas and leaves the star
                // as the earlier miss painted it.
                if (intentos < 2)
                {
                    RespuestaEvaluada = true;
                    StartCoroutine(MostrarResultado(true));
                }
                else
                {
                    buenas++;
                    StartCoroutine(MostrarResultado(true));
                    EvaluarEstrella(true);
                    RespuestaEvaluada = true;
                }
            }
            else
            {
                RespuestaEvaluada = false;
                Debug.Log("Intenta denuevo..."+intentos);
                // intentos drops before MostrarResultado starts, because the coroutine reads it at
                // once to pick an image. The first miss goes from 2 to 1 and shows try-again; the
                // second goes from 1 to 0 and shows incorrect.
                intentos--;
                malas++;
                EvaluarEstrella(false);
                StartCoroutine(MostrarResultado(false));
            }
            // Hidden for every scored answer; ApagarResultado reopens it only after a wrong answer
            // that leaves tries.
            Interfaz.SetActive(false);
            
        }
        else
        {
            Debug.Log("Ingresa un número");
        }
        
    }
    
    /// <summary>
    /// Starts the fade, and the round setup waits until the fade reports it has finished.
    /// </summary>
    public void iniciarJuego(string seleccion)
    {
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine( waitFadeComienzo(seleccion));
    }

    /// <summary>
    /// Clears the question, then polls fadeFinished every 0.12 seconds. The first check comes after
    /// one wait, so setup is delayed at least that long.
    /// </summary>
    public IEnumerator waitFadeComienzo(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);
        Comenzarjuego(seleccion);
    }
    
    /// <summary>
    /// Resets the per-round counters, shows fondos[1], hides the shelf buttons and activates every
    /// container before building the chosen case. An unrecognized seleccion matches no case,
    /// leaving numeroContar and elemento from the previous round.
    /// </summary>
    public void Comenzarjuego(string seleccion)
    {
        BotonContinuar.SetActive(false);
        JuegoActual = seleccion;
        acciones = 0;
        intentosOrdenar = 2;
        Interfaz.SetActive(true);
        intentos = 2;
        RespuestaEvaluada = false;
        deactivateExeptOne(fondos,1);
        activateObjects(BotonesEstantes,false);
        activateObjects(Contenedores,true);
        // Must be replaced before the setCasos call, since SetColumnas appends to this list.
        Seleccionados = new List<GameObject>();
        switch (seleccion)
        {
            case "cuerdas":
                elemento = "cuerdas";
                ContenedorCuerdas.SetActive(true);
                setCasosCuerdas();
                miniatura.sprite = SprCuerda;
                txtPregunta.text = "¿Cuántas cuerdas hay?";
                break;
            case "peluches":
                elemento = "osos de peluches";
                ContenedorPeluches.SetActive(true);
                setCasosPeluches();
                miniatura.sprite = SprPeluche;
                txtPregunta.text = "¿Cuántos osos de peluches hay?";
                break;
            case "munecas":
                elemento = "muñecas";
                ContenedorMunecas.SetActive(true);
                setCasosMunecas();
                miniatura.sprite = SprMuneca;
                txtPregunta.text = "¿Cuántas muñecas hay?";
                break;
            case "autos":
                elemento = "autitos";
                ContenedorAutos.SetActive(true);
                setCasosAutos();
                miniatura.sprite = SprAuto;
                txtPregunta.text = "¿Cuántos autitos hay?";
                break;
            case "baldes":
                elemento = "tarros con bloques";
                ContenedorBaldes.SetActive(true);
                setCasosBaldes();
                miniatura.sprite = SprBalde;
                txtPregunta.text = "¿Cuántos tarros con bloques hay?";
                break;
        }
    }

    private void ApagarResultado()
    {
        imagenCelebracionConfetti.gameObject.SetActive(false);
        imagenIntentaloDeNuevo.gameObject.SetActive(false);
        imagenIncorrecto.gameObject.SetActive(false);

        // Correct answers fade back to the shelf. A wrong answer with tries left reopens the
        // answer panel. With no tries left the continue button appears and waits for btnContinuar.
        if (RespuestaEvaluada)
        {
            fadeObject.GetComponent<FadeController>().BeginFade(0);
            StartCoroutine(waitFadeInicio(JuegoActual));
        }else if (intentos > 0)
        {
            Interfaz.SetActive(true);
        }
        else
        {
            BotonContinuar.SetActive(true);
        }
    }

    /// <summary>
    /// Takes the same fade-and-return path as a correct answer; RespuestaEvaluada is still false
    /// here, so volverInicio marks the round with the cross.
    /// </summary>
    public void btnContinuar()
    {
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeInicio(JuegoActual));
        BotonContinuar.SetActive(false);
    }
    /// <summary>
    /// Shows one image for 2.5 seconds and then calls ApagarResultado. On a miss it first fills the
    /// text with the right count and elemento.
    /// </summary>
    private IEnumerator MostrarResultado(bool respuestaFueCorrecta)
    {
        Debug.Log("Mostrar resultado");
        if (respuestaFueCorrecta)
        {
            Debug.Log("Correcta");
            // Paso 1: mostrar confetti
            imagenCelebracionConfetti.gameObject.SetActive(true);

            yield return new WaitForSeconds(2.5f);

            ApagarResultado();
        }
        else
        {
            textoIncorrecta.text = "Hay " + numeroContar+" "+elemento;
            // Paso 2: mostrar imagen automática
            Debug.Log("Incorrecta");
            if (intentos > 0)
            {
                imagenIntentaloDeNuevo.SetActive(true);
            }
            else
            {
                imagenIncorrecto.SetActive(true);
            }

            yield return new WaitForSeconds(2.5f);

            ApagarResultado();
        }
    }
    
    /// <summary>
    /// Paints estrellasGFX[juego] through overrideSprite and logs an error if juego is past the
    /// array. It is called on a first-try hit and on every miss, so a second miss paints the same
    /// star again.
    /// </summary>
    private void EvaluarEstrella(bool respuestaCorrecta)
    {
        int situacion = juego;

        Debug.LogWarning("situacion: " + situacion);

        if (estrellasGFX.Length > situacion)
        {
            if (respuestaCorrecta)
            {
                Debug.Log("IntentandoSetearEstrella");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaConseguida;
            }
            else
            {
                Debug.LogError("Estrella No Conseguida");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaNoConseguida;
            }
        }
        else
        {
            Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
        }
    }
    /// <summary>
    /// Same polling as waitFadeComienzo, but it ends in volverInicio with the round's game name.
    /// </summary>
    public IEnumerator waitFadeInicio(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);
        volverInicio(seleccion);
    }
    
    public void volverInicio(string seleccion)
    {
        JuegoActual = "";
        inputRespuesta.text = "0";
        // Counted after the increment, so the fifth finished round makes juego 5 and goes to
        // NivelFinalizado.
        juego++;
        if (juego < 5)
        {
            contenedorBotones.SetActive(true);
            activateObjects(Contenedores,false);
            // Objects are reset before being disabled, so they return to their start positions
            // without cross marks.
            resetLista(Seleccionados);
            deactivatetLista(Seleccionados);
            miniatura.sprite = null;
            // Starts at the ropes shelf so both variables are set for any seleccion; the switch
            // then picks the shelf button and ticket of the round just played.
            Button botonTicket = BotonesEstantes[1].GetComponent<Button>();
            GameObject ticket_ = ticketsBotones[0];;
            switch (seleccion)
            {
                case "cuerdas":
                    botonTicket =  BotonesEstantes[1].GetComponent<Button>();
                    ticket_ = ticketsBotones[0];
                    break;
                case "peluches":
                    botonTicket =  BotonesEstantes[2].GetComponent<Button>();
                    ticket_ = ticketsBotones[1];
                    break;
                case "munecas":
                    botonTicket =  BotonesEstantes[3].GetComponent<Button>();
                    ticket_ = ticketsBotones[2];                    
                    break;
                case "autos":
                    botonTicket =  BotonesEstantes[4].GetComponent<Button>();
                    ticket_ = ticketsBotones[3];                    
                    break;
                case "baldes":
                    botonTicket =  BotonesEstantes[5].GetComponent<Button>();
                    ticket_ = ticketsBotones[4];                    
                    break;
            }
            // This shelf's button stays non-interactable for the rest of the level, since Inicio
            // only reactivates GameObjects.
            botonTicket.interactable = false;
            if (RespuestaEvaluada)
            {
                ticket_.GetComponent<Image>().sprite = ticket;
            }
            else
            {
                ticket_.GetComponent<Image>().sprite = cross;
            }
            Inicio();
        }
        else
        {
            Debug.Log("Juego Terminado");
            NivelFinalizado();
        }
    }
    /// <summary>
    /// Shows the end canvas and hides one panel. buenas above malas hides panelPerdiste; otherwise
    /// panelGanaste is hidden, so a tie such as 2 and 2 hides panelGanaste.
    /// </summary>
    private void NivelFinalizado()
    {
        Debug.Log(buenas+"buenas y "+malas+" malas.");
        canvasFinJuego.SetActive(true);
        if (buenas > malas)
        {
            panelPerdiste.SetActive(false);
        }
        else
        {
            panelGanaste.SetActive(false);
        }
    }

    public void activateObjects(List<GameObject> Lista, bool value)
    {
        foreach (GameObject i in Lista)
        {
            i.SetActive(value);
        }
    }

    public void activateEstanteButtons()
    {
        contenedorBotones.SetActive(true);
        activateObjects(BotonesEstantes, true);
    }
    
    /// <summary>
    /// Activates only the element at indice and deactivates the rest; an indice outside the list
    /// deactivates every element.
    /// </summary>
    public void deactivateExeptOne(List<GameObject> lista, int indice)
    {
        int conteo = 0;
        foreach (GameObject i in lista)
        {
            if (indice == conteo)
            {
                i.SetActive(true);
            }
            else
            {
                i.SetActive(false);
            }

            conteo++;
        }
    }
}
