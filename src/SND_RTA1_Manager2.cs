/*
 * Runs a counting mini-game over five sports. A shelf button passes a sport name to iniciarJuego.
 * After the screen fade, Comenzarjuego picks one of five prearranged ball layouts at random, each
 * paired with a fixed expected count in numeroContar. A typed answer goes from getInput through
 * checkAnswer into the MostrarResultado coroutine, which after 2.5 seconds calls ApagarResultado
 * to reopen the input, offer a continue button or fade back to the shelf. volverInicio closes each
 * round by advancing juego, locking that sport's shelf button and marking its ticket, and after
 * the fifth round NivelFinalizado shows the win or lose panel.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Holds all round state in public fields, so the order of calls matters: Comenzarjuego must run
/// before any answer is checked, and volverInicio must run between rounds to reset the layout and
/// advance juego.
/// </summary>
public class SND_RTA1_Manager2 : MonoBehaviour
{
    /// <summary>
    /// Sport key of the round in play, such as "tennis". It is cleared in volverInicio and read by
    /// ApagarResultado and btnContinuar to start the return fade.
    /// </summary>
    public string JuegoActual;
    public string elemento;

    public int buenas;
    public int malas;
    /// <summary>
    /// Count of finished rounds, from 0 up to 5. It also serves as the index into estrellasGFX for
    /// the current round's star.
    /// </summary>
    public int juego;
    /// <summary>
    /// Checked and zeroed by emepezarDenuevo, which does nothing while it is zero. Comenzarjuego
    /// resets it each round.
    /// </summary>
    public int acciones;
    /// <summary>
    /// Expected answer for the current layout. It is set by the sport's setCasos method and is not
    /// derived from the size of the layout list.
    /// </summary>
    public int numeroContar;
    public int respuesta;
    /// <summary>
    /// True once the round has been answered correctly, on either attempt. volverInicio uses it to
    /// choose the ticket sprite over the cross.
    /// </summary>
    public bool RespuestaEvaluada;
    /// <summary>
    /// Answer attempts left in the round. The initializer is overwritten with 2 by Comenzarjuego,
    /// so each round allows two typed answers.
    /// </summary>
    public int intentos = 1;
    /// <summary>
    /// Restarts left for emepezarDenuevo, reset to 2 in each round.
    /// </summary>
    public int intentosOrdenar = 2;
    public bool tachar;
    public bool arrastrar;

    public TextMeshProUGUI txtPregunta;
    
    

    [SerializeField]GameObject imagenCelebracionConfetti;
    [SerializeField]GameObject imagenIntentaloDeNuevo;
    [SerializeField]GameObject imagenIncorrecto;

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
    public Sprite sprActual;
    public Sprite SprBasquet;
    public Sprite SprTennis;
    public Sprite SprVolley;
    public Sprite SprRugby;
    public Sprite SprFutbol;

    public GameObject panelGanaste;
    public GameObject panelPerdiste;

    public Sprite SpritePresionado;
    public Sprite SpriteNoPresionado;

    public GameObject Contenedor;

    public List<GameObject> TodasLasPelotas;

    public GameObject contenedorBotones;

    public Sprite cross;
    public Sprite ticket;

    public Sprite fondo;
    public Sprite fondoAdentro;
    public GameObject fondoGym;

    /// <summary>
    /// The balls are hidden through getAllBalls before any round begins, so only the layout that
    /// setCasos picks becomes visible.
    /// </summary>
    void Start()
    {
        Interfaz.SetActive(false);
        getAllBalls();
        BotonContinuar.SetActive(false);
        fondoGym.SetActive(true);
    }

    /// <summary>
    /// Returns to the shelf screen. Shelf buttons are reactivated here, but this does not restore
    /// the interactable flag that volverInicio clears, so played sports stay locked.
    /// </summary>
    public void Inicio()
    {
        Background.GetComponent<Image>().sprite = fondo;
        fondoGym.SetActive(true);
        activateObjects(BotonesEstantes, true);
    }

    /// <summary>
    /// Collects every object tagged "draggable" whose name contains "pelota" and deactivates it.
    /// Unity's tag search only finds active objects, so a second call finds none of the balls
    /// already hidden and adds no duplicates.
    /// </summary>
    public void getAllBalls()
    {
        Debug.Log("BuscandoPelotas");
        foreach (var draggable in GameObject.FindGameObjectsWithTag("draggable"))
        {
            if (draggable.name.Contains("pelota"))
            {
                TodasLasPelotas.Add(draggable);
                draggable.SetActive(false);
            }

        }
    }

    //Casos de Basquet
    public List<GameObject> CuadradoBasquet = new List<GameObject>();
    public List<GameObject> ElipseBasquet = new List<GameObject>();
    public List<GameObject> XBasquet = new List<GameObject>();
    public List<GameObject> LineasBasquet = new List<GameObject>();
    public List<GameObject> AsteriscoBasquet = new List<GameObject>();

    //Casos Tennis
    public List<GameObject> CuadradoTennis = new List<GameObject>();
    public List<GameObject> ElipseTennis = new List<GameObject>();
    public List<GameObject> XTennis = new List<GameObject>();
    public List<GameObject> LineasTennis = new List<GameObject>();
    public List<GameObject> AsteriscoTennis = new List<GameObject>();

    //Casos de Volley
    public List<GameObject> CuadradoVolley = new List<GameObject>();
    public List<GameObject> ElipseVolley = new List<GameObject>();
    public List<GameObject> XVolley = new List<GameObject>();
    public List<GameObject> LineasVolley = new List<GameObject>();
    public List<GameObject> AsteriscoVolley = new List<GameObject>();

    //Casos de Rugby
    public List<GameObject> CuadradoRugby = new List<GameObject>();
    public List<GameObject> ElipseRugby = new List<GameObject>();
    public List<GameObject> XRugby = new List<GameObject>();
    public List<GameObject> LineasRugby = new List<GameObject>();
    public List<GameObject> AsteriscoRugby = new List<GameObject>();

    //Casos Futbol
    public List<GameObject> CuadradoFutbol = new List<GameObject>();
    public List<GameObject> ElipseFutbol = new List<GameObject>();
    public List<GameObject> XFutbol = new List<GameObject>();
    public List<GameObject> LineasFutbol = new List<GameObject>();
    public List<GameObject> AsteriscoFutbol = new List<GameObject>();

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so caso is 1 to 5 and the switch
    /// always matches a case. For example, caso 2 shows ElipseBasquet and expects 16.
    /// </summary>
    public void setCasosBasquet()
    {
        Debug.Log("Casos Basquetball");
        int caso = Random.Range(1, 6);
        List<GameObject> seleccionados = new List<GameObject>();
        Debug.Log(caso);
        switch (caso)
        {
            case 1:
                numeroContar = 8;
                activateObjects(CuadradoBasquet, true);
                seleccionados = CuadradoBasquet;

                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseBasquet, true);
                seleccionados = ElipseBasquet;
                break;
            case 3:
                numeroContar = 17;
                activateObjects(XBasquet, true);
                seleccionados = XBasquet;
                break;
            case 4:
                numeroContar = 21;
                activateObjects(LineasBasquet, true);
                seleccionados = LineasBasquet;
                break;
            case 5:
                numeroContar = 11;
                activateObjects(AsteriscoBasquet, true);
                seleccionados = AsteriscoBasquet;
                break;
        }

        CambiarSprite(seleccionados, SprBasquet);
        // Seleccionados becomes the same list instance as the chosen layout, not a copy, so
        // resetting, hiding or adding to it acts on that layout list itself.
        Seleccionados = seleccionados;
        Debug.Log(numeroContar);
    }

    /// <summary>
    /// Same scheme as the basketball layouts, with tennis counts: 10, 16, 18, 15 or 9.
    /// </summary>
    public void setCasosTennis()
    {
        Debug.Log("Casos Tennis");
        int caso = Random.Range(1, 6);
        List<GameObject> seleccionados = new List<GameObject>();
        Debug.Log(caso);
        switch (caso)
        {
            case 1:
                numeroContar = 10;
                activateObjects(CuadradoTennis, true);
                seleccionados = CuadradoTennis;

                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseTennis, true);
                seleccionados = ElipseTennis;
                break;
            case 3:
                numeroContar = 18;
                activateObjects(XTennis, true);
                seleccionados = XTennis;
                break;
            case 4:
                numeroContar = 15;
                activateObjects(LineasTennis, true);
                seleccionados = LineasTennis;
                break;
            case 5:
                numeroContar = 9;
                activateObjects(AsteriscoTennis, true);
                seleccionados = AsteriscoTennis;
                break;
        }
        
        CambiarSprite(seleccionados, SprTennis);
        Seleccionados = seleccionados;
        Debug.Log(numeroContar);
    }


    /// <summary>
    /// Volleyball layouts. Cases 2 and 4 both expect 16, so different layouts can share an answer.
    /// </summary>
    public void setCasosVolley()
    {
        Debug.Log("Casos Volleyball");
        int caso = Random.Range(1, 6);
        List<GameObject> seleccionados = new List<GameObject>();
        Debug.Log(caso);
        switch (caso)
        {
            case 1:
                numeroContar = 11;
                activateObjects(CuadradoVolley, true);
                seleccionados = CuadradoVolley;

                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseVolley, true);
                seleccionados = ElipseVolley;
                break;
            case 3:
                numeroContar = 19;
                activateObjects(XVolley, true);
                seleccionados = XVolley;
                break;
            case 4:
                numeroContar = 16;
                activateObjects(LineasVolley, true);
                seleccionados = LineasVolley;
                break;
            case 5:
                numeroContar = 10;
                activateObjects(AsteriscoVolley, true);
                seleccionados = AsteriscoVolley;
                break;
        }
        
        CambiarSprite(seleccionados, SprVolley);
        Seleccionados = seleccionados;
        Debug.Log(numeroContar);
    }

    
    /// <summary>
    /// Rugby layouts, expecting 12, 17, 20, 17 or 15.
    /// </summary>
    public void setCasosRugby()
    {
        Debug.Log("Casos Rugby");
        int caso = Random.Range(1, 6);
        List<GameObject> seleccionados = new List<GameObject>();
        Debug.Log(caso);
        switch (caso)
        {
            case 1:
                numeroContar = 12;
                activateObjects(CuadradoRugby, true);
                seleccionados = CuadradoRugby;

                break;
            case 2:
                numeroContar = 17;
                activateObjects(ElipseRugby, true);
                seleccionados = ElipseRugby;
                break;
            case 3:
                numeroContar = 20;
                activateObjects(XRugby, true);
                seleccionados = XRugby;
                break;
            case 4:
                numeroContar = 17;
                activateObjects(LineasRugby, true);
                seleccionados = LineasRugby;
                break;
            case 5:
                numeroContar = 15;
                activateObjects(AsteriscoRugby, true);
                seleccionados = AsteriscoRugby;
                break;
        }
        CambiarSprite(seleccionados, SprRugby);
        Seleccionados = seleccionados;
        Debug.Log(numeroContar);
    }

    
    /// <summary>
    /// Football layouts, expecting 8, 14, 21, 19 or 17.
    /// </summary>
    public void setCasosFutbol()
    {
        Debug.Log("Casos Soccer");
        int caso = Random.Range(1, 6);
        List<GameObject> seleccionados = new List<GameObject>();
        Debug.Log(caso);
        switch (caso)
        {
            case 1:
                numeroContar = 8;
                activateObjects(CuadradoFutbol, true);
                seleccionados = CuadradoFutbol;

                break;
            case 2:
                numeroContar = 14;
                activateObjects(ElipseFutbol, true);
                seleccionados = ElipseFutbol;
                break;
            case 3:
                numeroContar = 21;
                activateObjects(XFutbol, true);
                seleccionados = XFutbol;
                break;
            case 4:
                numeroContar = 19;
                activateObjects(LineasFutbol, true);
                seleccionados = LineasFutbol;
                break;
            case 5:
                numeroContar = 17;
                activateObjects(AsteriscoFutbol, true);
                seleccionados = AsteriscoFutbol;
                break;
        }

        CambiarSprite(seleccionados, SprFutbol);
        Seleccionados = seleccionados;
        Debug.Log(numeroContar);
    }

    /// <summary>
    /// Records the sprite in sprActual and applies it to every object. Each object needs a
    /// SpriteRenderer, or GetComponent returns null and the assignment throws.
    /// </summary>
    public void CambiarSprite(List<GameObject> lista, Sprite spr)
    {
        sprActual = spr;
        foreach (GameObject objeto in lista)
        {
            objeto.GetComponent<SpriteRenderer>().sprite = spr;
        }
    }

    /// <summary>
    /// Activates the first cantidad entries of lista and appends each to Seleccionados. A cantidad
    /// larger than the list's Count throws an out-of-range exception.
    /// </summary>
    public void SetColumnas(List<GameObject> lista, int cantidad, bool active)
    {
        Debug.Log("activar " + cantidad + " veces");
        for (int i = 0; i < cantidad; i++)
        {
            Debug.Log("activar " + i);
            lista[i].SetActive(active);
            lista[i].GetComponent<SND_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[i]);
        }

    }

    /// <summary>
    /// Makes the cross-out and drag modes mutually exclusive: turning one on turns the other off,
    /// while passing false leaves the other unchanged.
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
    /// Brings both toggle buttons' sprites in line with the tachar and arrastrar flags.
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
    /// Restarts the layout only after at least one action and while restarts remain. With
    /// intentosOrdenar at 2, the third restart in a round only logs, though acciones is still
    /// zeroed.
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
                // Undoes cross-outs and drags on the current layout by sending each ball back to
                // its start position.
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
    /// Every element must carry both SND_RTA1_Tachable and SND_RTA1_DragSprite. The stored Pinicial
    /// is the position each ball returns to.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject child in Lista)
        {
            child.GetComponent<SND_RTA1_Tachable>().tachado = false;
            child.GetComponent<SND_RTA1_Tachable>().checktachado();
            child.GetComponent<SND_RTA1_DragSprite>().enCofre = false;
            child.transform.position = child.GetComponent<SND_RTA1_DragSprite>().Pinicial;
        }
    }
    
    /// <summary>
    /// Despite the name, this clears each object's sprite to null rather than changing its size.
    /// volverInicio calls it so a layout shared between sports starts blank.
    /// </summary>
    public void resetSizeSpriteLista(List<GameObject> Lista)
    {
        foreach (GameObject child in Lista)
        {
            child.GetComponent<SpriteRenderer>().sprite = null;
        }
        
    }

    /// <summary>
    /// Turns off the Button and SND_RTA1_DragController components on each object while leaving the
    /// objects active.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject child in Lista)
        {
            child.GetComponent<Button>().enabled = false;
            child.GetComponent<SND_RTA1_DragController>().enabled = false;
            
        }
    }
    
    /// <summary>
    /// Shows or hides objects by their MeshRenderer without changing their active state.
    /// </summary>
    public void setVisible(List<GameObject> lista, bool estado)
    {
        foreach (GameObject child in lista)
        {
            child.GetComponent<MeshRenderer>().enabled = estado;
            
        }
    }

    /// <summary>
    /// Text that is not an integer becomes 0, and checkAnswer treats 0 as no answer: "abc" only
    /// logs a prompt and uses no attempt. A negative entry such as "-3" is evaluated and counted as
    /// wrong.
    /// </summary>
    public void getInput()
    {
        if (!int.TryParse(inputRespuesta.text, out respuesta))
        {
            respuesta = 0;
        }
        Debug.Log("Respuesta " + respuesta);
        checkAnswer(respuesta);
    }

    /// <summary>
    /// Only stores the value. Nothing is evaluated until checkAnswer is called.
    /// </summary>
    public void setRespuesta(int resp)
    {
        respuesta = resp;
    }

    /// <summary>
    /// Round trace with intentos starting at 2. A correct first try adds one to buenas and fills
    /// the star. A wrong first try drops intentos to 1, adds one to malas and marks the star as
    /// missed, and a correct second try then sets RespuestaEvaluada without a point. A second miss
    /// drops intentos to 0 and adds another to malas.
    /// </summary>
    public void checkAnswer(int value)
    {

        if (value != 0)
        {
            if (value == numeroContar)
            {

                if (intentos < 2)
                {
                     
                    RespuestaEvaluada = true;

                    // On the second attempt no point or star is awarded, and the star keeps the
                    // missed sprite from the first attempt.
                    StartCoroutine(MostrarResultado(true));
                   
                }
                else
                {
                    buenas += 1;
                    // StartCoroutine runs only up to the first 2.5-second wait, so
                    // RespuestaEvaluada, set just after, is already true when ApagarResultado
                    // reads it.
                    StartCoroutine(MostrarResultado(true));
                    EvaluarEstrella(true);
                    RespuestaEvaluada = true;
                }
              
                
                
                
            }
            else
            {

                RespuestaEvaluada = false;
                Debug.Log("Intenta denuevo..." + intentos);

                // intentos is decremented before MostrarResultado starts, so the coroutine sees
                // the attempts remaining after this miss.
                intentos = intentos - 1;
                malas += 1;
                EvaluarEstrella(false);

                
                StartCoroutine(MostrarResultado(false));
            }

            // The input panel is hidden for any evaluated answer. ApagarResultado reopens it only
            // if attempts remain.
            Interfaz.SetActive(false);
        }
        else
        {
            Debug.Log("Ingresa un número");
        }
    }
    
    
    /// <summary>
    /// Starts the fade first. The actual round setup waits in the coroutine until the
    /// FadeController reports completion.
    /// </summary>
    public void iniciarJuego(string seleccion)
    {
        
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeComienzo(seleccion));
    }


    /// <summary>
    /// The do-while waits at least one 0.12-second step even when the fade has already finished,
    /// then polls until fadeFinished is true.
    /// </summary>
    public IEnumerator waitFadeComienzo(string seleccion)
    {
        Debug.Log("Esperar el fade");

        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);

        Comenzarjuego(seleccion);
    }
    
    
    
    /// <summary>
    /// Resets the per-round counters, swaps to the indoor background, hides the shelf and every
    /// ball, then lets the sport's setCasos activate one layout.
    /// </summary>
    public void Comenzarjuego(string seleccion)
    {
        JuegoActual = seleccion;
        acciones = 0;
        intentos = 2;
        intentosOrdenar = 2;
        Interfaz.SetActive(true);
        RespuestaEvaluada = false;
        
        Background.GetComponent<Image>().sprite = fondoAdentro;
        fondoGym.SetActive(false);
        activateObjects(BotonesEstantes, false);
        activateObjects(Contenedores   , true);
        activateObjects(TodasLasPelotas, false);
        contenedorBotones.SetActive(false);
        
        // A placeholder list that the chosen setCasos replaces with the layout list. An unknown
        // sport string leaves it empty, leaves numeroContar at its previous value and sets no
        // question text.
        Seleccionados = new List<GameObject>();
        
        switch (seleccion)
        {
            case "basquet":
                elemento = "pelotas de básquetbol";
                setCasosBasquet();
                miniatura.sprite = SprBasquet;
                txtPregunta.text = "¿Cuántas " + elemento + " hay?";
                break;
            case "tennis":
                elemento = "pelotas de tenis";
                setCasosTennis();
                miniatura.sprite = SprTennis;
                txtPregunta.text = "¿Cuántas " + elemento + " hay?";
                break;
            case "volley":
                elemento = "pelotas de vóleibol";
                setCasosVolley();
                miniatura.sprite = SprVolley;
                txtPregunta.text = "¿Cuántas " + elemento + " hay?";
                break;
            case "rugby":
                elemento = "pelotas de rugby";
                setCasosRugby();
                miniatura.sprite = SprRugby;
                txtPregunta.text = "¿Cuántas " + elemento + " hay?";
                break;
            case "futbol":
                elemento = "pelotas de fútbol";
                setCasosFutbol();
                miniatura.sprite = SprFutbol;
                txtPregunta.text = "¿Cuántas " + elemento + " hay?";
                break;
            
        }
    }
    
    /// <summary>
    /// Called after the 2.5-second result display. A solved round fades back to the shelf, a miss
    /// with attempts left reopens the input, and an exhausted round shows the continue button.
    /// </summary>
    private void ApagarResultado()
    {
        imagenCelebracionConfetti.SetActive(false);
        imagenIntentaloDeNuevo.SetActive(false);
        imagenIncorrecto.SetActive(false);
        
        if(RespuestaEvaluada)
        {
            fadeObject.GetComponent<FadeController>().BeginFade(0);
            StartCoroutine(waitFadeInicio(JuegoActual));

        }
        else
        {
            if (intentos > 0)
            {
                Interfaz.SetActive(true);
            }
            else
            {
                BotonContinuar.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Leaves a failed round. RespuestaEvaluada is still false, so volverInicio marks that sport
    /// with the cross.
    /// </summary>
    public void btnContinuar()
    {
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeInicio(JuegoActual));
        BotonContinuar.SetActive(false);
    }

    /// <summary>
    /// Shows the confetti or a failure image for 2.5 seconds, then calls ApagarResultado.
    /// </summary>
    IEnumerator MostrarResultado(bool respuestaFueCorrecta)
    {
        Debug.Log("Mostrar resultado");
        if (respuestaFueCorrecta)
        {
            Debug.Log("Correcta");
            imagenCelebracionConfetti.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }

        else
        {
            // Fills in the correct total before either failure image is shown, for example "Hay 16
            // pelotas de tenis".
            textoIncorrecta.text = "Hay "+ numeroContar + " " + elemento;

            
            Debug.Log("Incorrecta");
            // The image choice follows the attempts left: after the first miss intentos is 1 and
            // the retry image appears, and after the second it is 0 and the incorrect image
            // appears.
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
    /// Sets the star at index juego, which is the number of rounds already finished, so round three
    /// paints estrellasGFX[2]. An index past the array only logs an error.
    /// </summary>
    void EvaluarEstrella(bool respuestaCorrecta)
    {
        int situacion = juego;
        
        Debug.LogWarning("situacion: "+ situacion);
        if(estrellasGFX.Length > situacion)
        {
            if(respuestaCorrecta)
            {
                Debug.Log("IntentandoSetearEstrella");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaConseguida;
                // The early return keeps a correct answer from falling through to the missed-star
                // sprite.
                return;
            }
            
            Debug.LogError("Estrella No Conseguida");
            estrellasGFX[situacion].overrideSprite = spriteEstrellaNoConseguida;
        }
        else
        {
            Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
        }
    }


    /// <summary>
    /// Polls the fade the same way waitFadeComienzo does. seleccion is captured when the coroutine
    /// starts, so clearing JuegoActual later does not affect it.
    /// </summary>
    public IEnumerator waitFadeInicio(string seleccion)
    {
        Debug.Log("Esperar el fade");

        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);

        volverInicio(seleccion);
    }


    /// <summary>
    /// Closes a round. Rounds 1 to 4 return to the shelf with the played sport locked and marked.
    /// The fifth round skips the shelf reset and ends the level.
    /// </summary>
    public void volverInicio(string seleccion)
    {
        JuegoActual = "";
        inputRespuesta.text = "0";

        

        juego += 1;

        if (juego < 5)
        {
            contenedorBotones.SetActive(true);
            resetLista(Seleccionados);
            resetSizeSpriteLista(Seleccionados);
            // Hides the layout that was played so the next sport starts with only its own layout
            // visible.
            activateObjects(Seleccionados, false);
            
            
            miniatura.sprite = null;
            
         
            
            // The defaults cover an unmatched sport string, which falls back to the first shelf
            // slot.
            Button btn = BotonesEstantes[0].GetComponent<Button>();

            
            GameObject ticketBtn = ticketsBotones[0];
            
            
            // Shelf slots are fixed per sport: basquet 0, futbol 1, rugby 2, tennis 3 and volley
            // 4. ticketsBotones must follow the same order.
            switch (seleccion)
            {
                case "basquet":
                    btn = BotonesEstantes[0].GetComponent<Button>();
                    ticketBtn = ticketsBotones[0];
                    break;
                case "tennis":
                    btn = BotonesEstantes[3].GetComponent<Button>();
                    ticketBtn = ticketsBotones[3];
                    break;
                case "volley":
                    btn = BotonesEstantes[4].GetComponent<Button>();
                    ticketBtn = ticketsBotones[4];
                    break;
                case "rugby":
                    btn = BotonesEstantes[2].GetComponent<Button>();
                    ticketBtn = ticketsBotones[2];
                    break;
                case "futbol":
                    btn = BotonesEstantes[1].GetComponent<Button>();
                    ticketBtn = ticketsBotones[1];
                    break;
            
            }

            // Locking the button keeps a finished sport from being chosen again. Inicio
            // reactivates the object but leaves it non-interactable.
            btn.interactable = false;
            

            if (RespuestaEvaluada)
            {
                ticketBtn.GetComponent<Image>().sprite = ticket;
            }
            else
            {
                ticketBtn.GetComponent<Image>().sprite = cross;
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
    /// Compares the tallies strictly, so a tie shows the lose panel. Because malas counts every
    /// wrong attempt, three first-try wins and two rounds missed twice give 3 against 4, which also
    /// shows the lose panel.
    /// </summary>
    void NivelFinalizado()
    {
        Debug.Log(buenas + "buenas y " + malas + " malas.");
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


    /// <summary>
    /// Sets the active state of every object in the list. An empty list does nothing.
    /// </summary>
    public void activateObjects(List<GameObject> Lista, bool value)
    {
        foreach (GameObject child in Lista)
        {
            child.SetActive(value);
        }
    }

    /// <summary>
    /// The current round's layout objects, assigned in setCasos and reset or hidden by volverInicio
    /// and emepezarDenuevo.
    /// </summary>
    public List<GameObject> Seleccionados = new List<GameObject>();

    public List<GameObject> Contenedores = new List<GameObject>();

    /// <summary>
    /// Shelf buttons indexed in the sport order used by volverInicio.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    
    /// <summary>
    /// Ticket images kept in step with BotonesEstantes, showing ticket or cross per sport.
    /// </summary>
    public List<GameObject> ticketsBotones = new List<GameObject>();

    /// <summary>
    /// Shows the shelf button container and every shelf button. Interactable flags cleared by
    /// volverInicio stay as they are.
    /// </summary>
    public void activateEstanteButtons()
    {
        contenedorBotones.SetActive(true);
        activateObjects(BotonesEstantes, true);
        
        
    }

    

}
