/*
 * Runs a five-round counting game over scene buttons. Choosing a scene fades in, shows that
 * scene's background and two object groups, and a setCasos method picks one of five preset count
 * pairs, activates that many random objects and asks how many of one kind there are. getInput and
 * checkAnswer allow two tries per round, update buenas, malas and the round's star, and show a
 * result image for 2.5 seconds. ApagarResultado then reopens the input, offers the continue
 * button, or fades back to volverInicio, which locks the played scene, marks its ticket and after
 * the fifth round shows the end panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System;
using Random = UnityEngine.Random;

public class SND_RTA1_Manager3 : MonoBehaviour
{
    /// <summary>
    /// Name of the scene being played ("arbustos", "caja", "cielo", "flores" or "juegos"); set in
    /// Comenzarjuego and cleared in volverInicio only after it has been handed on as the seleccion
    /// argument.
    /// </summary>
    public string JuegoActual;

    /// <summary>
    /// intentos is the number of answer tries left in the round and intentosOrdenar the number of
    /// restarts left for emepezarDenuevo; Comenzarjuego sets both to 2 at the start of every round,
    /// so these initial values only hold before the first round.
    /// </summary>
    public int intentos = 1, intentosOrdenar = 2;
    public string elemento;
    /// <summary>
    /// Counts rounds answered correctly on the first try; a correct answer on the second try does
    /// not add to it.
    /// </summary>
    public int buenas;
    /// <summary>
    /// Counts every wrong answer, so a round missed twice adds 2.
    /// </summary>
    public int malas;
    /// <summary>
    /// Number of finished rounds: volverInicio increments it, EvaluarEstrella uses it as the star
    /// index, and the game ends when it reaches 5.
    /// </summary>
    public int juego;
    /// <summary>
    /// emepezarDenuevo does nothing unless this is above 0; Comenzarjuego and emepezarDenuevo set
    /// it back to 0.
    /// </summary>
    public int acciones;
    /// <summary>
    /// Correct answer for the current round, set by the setCasos methods and shown in the miss
    /// message.
    /// </summary>
    public int numeroContar;
    public int respuesta;
    /// <summary>
    /// True once the round's answer was correct; ApagarResultado uses it to leave the round and
    /// volverInicio to pick the ticket or cross sprite.
    /// </summary>
    public bool RespuestaEvaluada;
    /// <summary>
    /// tachar and arrastrar are kept from both being on by activaTachar and activaArrastrar; both
    /// may be off.
    /// </summary>
    public bool tachar;
    public bool arrastrar;
    public TextMeshProUGUI txtPregunta;
    
    [SerializeField] private GameObject imagenCelebracionConfetti;
    [SerializeField] private GameObject imagenIntentaloDeNuevo;
    [SerializeField] private GameObject imagenIncorrecto;
    
    public Sprite spriteEstrellaNeutra, spriteEstrellaConseguida, spriteEstrellaNoConseguida;
    /// <summary>
    /// One star per round, indexed by juego.
    /// </summary>
    public Image[] estrellasGFX;

    public GameObject Interfaz, Background;
    public GameObject BotonTachar, BotonArrastrar, BotonContinuar;
    public GameObject fadeObject, canvasFinJuego;
    public TMP_InputField inputRespuesta;
    public TextMeshProUGUI textoIncorrecta, textoCasoKids;
    public Image miniatura;

    /// <summary>
    /// volverInicio deactivates every one of these at the end of each round.
    /// </summary>
    public List<GameObject> Contenedores = new List<GameObject>();

    public List<GameObject> Caracoles = new List<GameObject>();
    public Sprite SprCaracol;

    public List<GameObject> Mariquitas = new List<GameObject>();
    public Sprite SprMariquita;

    public List<GameObject> Palas = new List<GameObject>();
    public Sprite SprPala;

    public List<GameObject> Baldes = new List<GameObject>();
    public Sprite SprBalde;

    public List<GameObject> Nubes = new List<GameObject>();
    public Sprite SprNube;

    public List<GameObject> Aves = new List<GameObject>();
    public Sprite SprPajaro;

    public List<GameObject> Margaritas = new List<GameObject>();
    public Sprite SprMargarita;

    public List<GameObject> Rosas = new List<GameObject>();
    public Sprite SprRosa;

    public List<GameObject> Boys = new List<GameObject>();
    public Sprite SprBoy;

    public List<GameObject> Girls = new List<GameObject>();
    public Sprite SprGirl;

    public List<GameObject> SubeBajas = new List<GameObject>();
    public Sprite SprSubeBaja;

    public List<GameObject> Columpios = new List<GameObject>();
    public Sprite SprColumpio;

    /// <summary>
    /// Every object activated during the current round by ActivateInOrder or SetColumnas;
    /// Comenzarjuego replaces it with a new list, and emepezarDenuevo and volverInicio use it to
    /// restore and hide those objects.
    /// </summary>
    public List<GameObject> Seleccionados = new List<GameObject>();
    /// <summary>
    /// BotonesEstantes and ticketsBotones share indexes, per the switch in volverInicio: 0 caja, 1
    /// flores, 2 cielo, 3 arbustos, 4 juegos.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    public List<GameObject> ticketsBotones = new List<GameObject>();
    /// <summary>
    /// Index 0 is the scene-choice background (Inicio); 1 to 5 are arbustos, caja, cielo, flores
    /// and juegos, as chosen in Comenzarjuego.
    /// </summary>
    public List<GameObject> fondos = new List<GameObject>();

    public GameObject panelGanaste;
    public GameObject panelPerdiste;
    public Sprite SpritePresionado, SpriteNoPresionado;
    public GameObject Contenedor;
    //SLIDE Arbustos

    public Sprite bgArbustos;
    public GameObject ContenedorCaracoles;
    public GameObject ContenedorMariquitas;
    //SLIDE Caja de arena

    public Sprite bgCajaArena;
    public GameObject ContenedorPalas;
    public GameObject ContenedorBaldes;
    //SLIDE Cielo

    public Sprite bgCielo;
    public GameObject ContenedorNubes;
    public GameObject ContenedorAves;
    //SLIDE Flores

    public Sprite bgFlores;
    public GameObject ContenedorMargaritas;
    public GameObject ContenedorRosas;
    //SLIDE Juegos

    public Sprite bgJuegos;
    public GameObject ContenedorBoys;
    public GameObject ContenedorGirls;
    public GameObject ContenedorSubeBajas;
    public GameObject ContenedorColumpios;
    public GameObject contenedorBotones;
    public Sprite cross;
    public Sprite ticket;
    public Sprite fondo;

    void Start()
    {
        Interfaz.SetActive(false);
        BotonContinuar.SetActive(false);
        textoCasoKids.text = "";
    }
    /// <summary>
    /// Reactivates all shelf buttons; a button already made non-interactable in volverInicio stays
    /// that way, because only its active state changes here.
    /// </summary>
    public void Inicio()
    {
        deactivateExeptOne(fondos, 0);
        activateObjects(BotonesEstantes, true);
    }
    //Elige aleatoriamente el ejercicio de cada pagina
    public void setCasosArbustos()
    {
        UnityEngine.Debug.Log("Casos arbustos");
        // Random.Range with int bounds excludes the upper bound, so caso is 1 to 5 and
        // elegirElemento is 0 or 1.
        int caso = Random.Range(1, 6);
        int elegirElemento = Random.Range(0, 2);
        int cantidadCaracoles = 0;
        int cantidadMariquitas = 0;

        UnityEngine.Debug.Log("Caso " + caso);
        switch (caso)
        {
            case 1:
                cantidadCaracoles = 12;
                cantidadMariquitas = 14;
                break;
            case 2:
                cantidadCaracoles = 22;
                cantidadMariquitas = 27;
                break;
            case 3:
                cantidadCaracoles = 10;
                cantidadMariquitas = 13;
                break;
            case 4:
                cantidadCaracoles = 21;
                cantidadMariquitas = 23;
                break;
            case 5:
                cantidadCaracoles = 8;
                cantidadMariquitas = 12;
                break;
        }
        // Both kinds are always shown and only one is asked for. Example: caso 2 with
        // elegirElemento 1 shows 22 caracoles and 27 mariquitas and expects 27.
        if (elegirElemento == 0)
        {
            numeroContar = cantidadCaracoles;
            elemento = "caracoles";
            miniatura.sprite = SprCaracol;
            txtPregunta.text = "¿Cuántos caracoles hay?";
        }
        else
        {
            numeroContar = cantidadMariquitas;
            elemento = "mariquitas";
            miniatura.sprite = SprMariquita;
            txtPregunta.text = "¿Cuántas mariquitas hay?";
        }
        // Caracoles must hold at least 22 objects and Mariquitas at least 27, the largest counts
        // above, for ActivateInOrder to finish.
        ActivateInOrder(Caracoles,cantidadCaracoles);
        ActivateInOrder(Mariquitas, cantidadMariquitas);
        UnityEngine.Debug.Log("a contar "+numeroContar);
    }
    //Caja de Arena
    public void setCasosCaja()
    {
        UnityEngine.Debug.Log("Casos caja de arena");
        int caso = Random.Range(1, 6);
        int elegirElemento = Random.Range(0, 2);
        int cantidadPalas = 0;
        int cantidadBaldes = 0;

        UnityEngine.Debug.Log("Caso " + caso);
        switch (caso)
        {
            case 1:
                cantidadPalas = 18;
                cantidadBaldes = 16;
                break;
            case 2:
                cantidadPalas = 9;
                cantidadBaldes = 11;
                break;
            case 3:
                cantidadPalas = 16;
                cantidadBaldes = 20;
                break;
            case 4:
                cantidadPalas = 14;
                cantidadBaldes = 13;
                break;
            case 5:
                cantidadPalas = 24;
                cantidadBaldes = 25;
                break;
        }

        // Same pattern as setCasosArbustos; caso 5 with elegirElemento 0 shows 24 palas and 25
        // baldes and expects 24.
        if (elegirElemento == 0)
        {
            numeroContar = cantidadPalas;
            elemento = "palas";
            miniatura.sprite = SprPala;
            txtPregunta.text = "¿Cuántas palas hay?";
        }
        else
        {
            numeroContar = cantidadBaldes;
            elemento = "baldes";
            miniatura.sprite = SprBalde;
            txtPregunta.text = "¿Cuántos baldes hay?";
        }
        // Palas needs at least 24 objects and Baldes at least 25.
        ActivateInOrder(Palas, cantidadPalas);
        ActivateInOrder(Baldes, cantidadBaldes);
        UnityEngine.Debug.Log("a contar " + numeroContar);
    }
    public void setCasosCielo()
    {
        UnityEngine.Debug.Log("Casos cielo");
        int caso = Random.Range(1, 6);
        int elegirElemento = Random.Range(0, 2);
        int cantidadNubes = 0;
        int cantidadPajaros = 0;

        UnityEngine.Debug.Log("Caso " + caso);
        switch (caso)
        {
            case 1:
                cantidadNubes = 7;
                cantidadPajaros = 11;
                break;
            case 2:
                cantidadNubes = 6;
                cantidadPajaros = 11;
                break;
            case 3:
                cantidadNubes = 12;
                cantidadPajaros = 15;
                break;
            case 4:
                cantidadNubes = 19;
                cantidadPajaros = 17;
                break;
            case 5:
                cantidadNubes = 8;
                cantidadPajaros = 13;
                break;
        }

        if (elegirElemento == 0)
        {
            numeroContar = cantidadNubes;
            elemento = "nubes";
            miniatura.sprite = SprNube;
            txtPregunta.text = "¿Cuántas nubes hay?";
        }
        else
        {
            numeroContar = cantidadPajaros;
            elemento = "pájaros";
            miniatura.sprite = SprPajaro;
            txtPregunta.text = "¿Cuántos pájaros hay?";
        }
        // Nubes needs at least 19 objects and Aves at least 17.
        ActivateInOrder(Nubes, cantidadNubes);
        ActivateInOrder(Aves, cantidadPajaros);
        UnityEngine.Debug.Log("a contar " + numeroContar);
    }
    public void setCasosFlores()
    {
        UnityEngine.Debug.Log("Casos caja de arena");
        int caso = Random.Range(1, 6);
        int elegirElemento = Random.Range(0, 2);
        int cantidadRosas = 0;
        int cantidadMargaritas = 0;

        UnityEngine.Debug.Log("Caso " + caso);
        switch (caso)
        {
            case 1:
                cantidadRosas = 19;
                cantidadMargaritas = 21;
                break;
            case 2:
                cantidadRosas = 18;
                cantidadMargaritas = 22;
                break;
            case 3:
                cantidadRosas = 17;
                cantidadMargaritas = 23;
                break;
            case 4:
                cantidadRosas = 16;
                cantidadMargaritas = 24;
                break;
            case 5:
                cantidadRosas = 26;
                cantidadMargaritas = 25;
                break;
        }

        if (elegirElemento == 0)
        {
            numeroContar = cantidadRosas;
            elemento = "rosas";
            miniatura.sprite = SprRosa;
            txtPregunta.text = "¿Cuántas rosas hay?";
        }
        else
        {
            numeroContar = cantidadMargaritas;
            elemento = "margaritas";
            miniatura.sprite = SprMargarita;
            txtPregunta.text = "¿Cuántas margaritas hay?";
        }
        // Rosas needs at least 26 objects and Margaritas at least 25.
        ActivateInOrder(Rosas,cantidadRosas);
        ActivateInOrder(Margaritas, cantidadMargaritas);
        UnityEngine.Debug.Log("a contar " + numeroContar);
    }
    public void setCasosJuegos()
    {
        UnityEngine.Debug.Log("Casos en los juegos");
        int caso = Random.Range(1, 6);
        int elegirElemento = Random.Range(0, 2);
        int cantidadBalancines = 0;
        int cantidadColumpios = 0;

        UnityEngine.Debug.Log("Caso " + caso);
        switch (caso)
        {
            case 1:
                cantidadBalancines = 6;
                cantidadColumpios = 5;
                break;
            case 2:
                cantidadBalancines = 9;
                cantidadColumpios = 7;
                break;
            case 3:
                cantidadBalancines = 5;
                cantidadColumpios = 8;
                break;
            case 4:
                cantidadBalancines = 10;
                cantidadColumpios = 8;
                break;
            case 5:
                cantidadBalancines = 7;
                cantidadColumpios = 6;
                break;
        }

        if (elegirElemento == 0)
        {
            numeroContar = cantidadBalancines;
            elemento = "balancines";
            miniatura.sprite = SprSubeBaja;
            txtPregunta.text = "¿Cuántos balancines hay?";
        }
        else
        {
            numeroContar = cantidadColumpios;
            elemento = "columpios";
            miniatura.sprite = SprColumpio;
            txtPregunta.text = "¿Cuántos columpios hay?";
        }
        // SubeBajas needs at least 10 objects and Columpios at least 8.
        ActivateInOrder(SubeBajas, cantidadBalancines);
        ActivateInOrder(Columpios, cantidadColumpios);
        UnityEngine.Debug.Log("a contar " + numeroContar);
    }
    //Elige los elementos al azar
    public void ActivateInOrder(List<GameObject> lista, int cantidad)
    {
        // Draws random indexes and skips repeats until cantidad distinct objects have been
        // activated, so cantidad must not exceed lista.Count or the loop cannot end. seleccionados
        // holds indexes for the repeat check, while Seleccionados receives the objects for later
        // reset.
        List<int> seleccionados = new List<int>();
        int totalItems = lista.Count;
        int ordenSeleccion = 0;
        UnityEngine.Debug.Log("Activar " + cantidad + " " + elemento);
        do
        {
            // Like the int overload of Random.Range, the upper bound is exclusive, giving indexes
            // 0 to lista.Count - 1.
            int seleccionActual = UnityEngine.Random.RandomRange(0, totalItems);
            if (!seleccionados.Contains(seleccionActual))
            {
                seleccionados.Add(seleccionActual);
                Seleccionados.Add(lista[seleccionActual]);
                lista[seleccionActual].SetActive(true);
                ordenSeleccion++;
            }
        }
        while (ordenSeleccion < cantidad);
    }
    /// <summary>
    /// Activates (or deactivates) the first cantidad objects in list order, redraws each through
    /// SND_RTA1_Tachable.checktachado and records it in Seleccionados; every object needs that
    /// component.
    /// </summary>
    public void SetColumnas(List<GameObject> lista, int cantidad, bool active)
    {
        UnityEngine.Debug.Log("activar " + cantidad+" veces");
        int ordenSeleccion = 0;
        do
        {
            lista[ordenSeleccion].SetActive(active);
            lista[ordenSeleccion].GetComponent<SND_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[ordenSeleccion]);
            ordenSeleccion++;
        }
        while (ordenSeleccion < cantidad);
    }
    /// <summary>
    /// Turning tachar on clears arrastrar, but turning it off leaves arrastrar as it was;
    /// checkButtons then redraws both buttons.
    /// </summary>
    public void activaTachar(bool resp)
    {
        tachar = resp;
        if(tachar == true)
        {
            arrastrar = false;
        }
        checkButtons();
    }
    public void activaArrastrar(bool resp)
    {
        arrastrar = resp;
        if (arrastrar == true)
        {
            tachar = false;
        }
        checkButtons();
    }
    /// <summary>
    /// Derives each tool button's sprite from the current flags, so it must run after either flag
    /// changes.
    /// </summary>
    public void checkButtons()
    {
        if (tachar == true)
        {
            BotonTachar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonTachar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }
        if (arrastrar == true)
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }
    }
    public void emepezarDenuevo()
    {
        // Only acts once something has been done this round. When a restart is left it uses one,
        // turns both tools off and returns every Seleccionados object to its start state; acciones
        // is zeroed even when none are left. With 2 from Comenzarjuego, a round allows two
        // restarts.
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
                UnityEngine.Debug.Log("No tienes mas intentos");
            }
        }
        else
        {
            UnityEngine.Debug.Log("Aun no haces nada");
        }
    }
    /// <summary>
    /// Clears each object's tachado flag and redraws it, sets enCofre to false and moves it back to
    /// Pinicial; each object needs SND_RTA1_Tachable and SND_RTA1_DragSprite components.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject objeto in Lista)
        {
            objeto.GetComponent<SND_RTA1_Tachable>().tachado = false;
            objeto.GetComponent<SND_RTA1_Tachable>().checktachado();
            objeto.GetComponent<SND_RTA1_DragSprite>().enCofre = false;
            objeto.transform.position = objeto.GetComponent<SND_RTA1_Tachable>().Pinicial;

        }
    }
    public void resetSizeSpriteLista(List<GameObject> Lista)
    {
        foreach (GameObject objeto in Lista)
        {
        }
    }
    /// <summary>
    /// Disables the Button and SND_RTA1_DragController components rather than the objects, so items
    /// stay visible but stop responding.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject objeto in Lista)
        {
            objeto.GetComponent<Button>().enabled = false;
            objeto.GetComponent<SND_RTA1_DragController>().enabled = false;
        }
    }
    /// <summary>
    /// Toggles only the MeshRenderer; the object and its scripts stay active.
    /// </summary>
    public void setVisible(List<GameObject> lista, bool estado)
    {
        foreach (GameObject item in lista)
        {
            item.GetComponent<MeshRenderer>().enabled = estado;
        }
    }
    public void getInput()
    {
        // Int32.TryParse leaves respuesta at 0 for empty or non-numeric text, and checkAnswer
        // treats 0 as no answer, so such input only logs a prompt.
        Int32.TryParse(inputRespuesta.text, out respuesta);
        UnityEngine.Debug.Log("Respuesta " + respuesta);
        checkAnswer(respuesta);
    }
    public void setRespuesta(int resp)
    {
        respuesta = resp;

    }
    public void checkAnswer(int value)
    {
        // 0 means no answer: nothing is counted and Interfaz stays open.
        if (value != 0)
        {
            if (value == numeroContar)
            {
                // intentos is still 2 only on the first try. A first-try hit adds to buenas and
                // earns the star; a second-try hit only ends the round, since the earlier miss
                // already marked the star as not earned.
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
                // A miss counts in malas, marks the star not earned and uses a try. intentos must
                // drop before MostrarResultado starts, because the coroutine runs up to its first
                // yield at once and reads it there. Example: the first miss leaves 1 and shows
                // imagenIntentaloDeNuevo; the second leaves 0 and shows imagenIncorrecto.
                RespuestaEvaluada = false;
                UnityEngine.Debug.Log("Intenta denuevo..."+ intentos);
                malas++;
                EvaluarEstrella(false);
                intentos--;
                StartCoroutine(MostrarResultado(false));
            }
            // The input stays hidden while the result shows; ApagarResultado decides whether it
            // comes back.
            Interfaz.SetActive(false);
        }
        else
        {
            UnityEngine.Debug.Log("Ingresa un número");
        }
    }
    public void iniciarJuego(string seleccion)
    {
        // The round only starts after waitFadeComienzo sees FadeController report fadeFinished.
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeComienzo(seleccion));
    }
    public IEnumerator waitFadeComienzo(string seleccion)
    {
        UnityEngine.Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        // Polls every 0.12 s, at least once because of the do loop, so Comenzarjuego runs only
        // after the fade has finished.
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);
        Comenzarjuego(seleccion);
    }
    public void Comenzarjuego(string seleccion)
    {
        JuegoActual = seleccion;
        // Per-round state is reset here: no actions, two restarts, two answer tries, not yet
        // answered, and a new Seleccionados list so last round's objects are no longer tracked.
        acciones = 0;
        intentosOrdenar = 2;
        Interfaz.SetActive(true);
        intentos = 2;
        RespuestaEvaluada = false;
        activateObjects(BotonesEstantes,false);
        contenedorBotones.SetActive(false);
        Seleccionados = new List<GameObject>();
        switch (seleccion)
        {
            //Empieza arbustos
            case "arbustos":
                //Activar Caracoles y Mariquitas
                ContenedorCaracoles.SetActive(true);
                ContenedorMariquitas.SetActive(true);
                deactivateExeptOne(fondos, 1);
                setCasosArbustos();
                break;
            //Variables, caja de arena
            case "caja":
                ContenedorPalas.SetActive(true);
                ContenedorBaldes.SetActive(true);
                deactivateExeptOne(fondos, 2);
                setCasosCaja();
                break;
            //Nubes y aves
            case "cielo":
                ContenedorNubes.SetActive(true);
                ContenedorAves.SetActive(true);
                deactivateExeptOne(fondos, 3);
                setCasosCielo();
                break;
            //Flores Margaritas y rosas
            case "flores":
                ContenedorRosas.SetActive(true);
                ContenedorMargaritas.SetActive(true);
                deactivateExeptOne(fondos, 4);
                setCasosFlores();
                break;
            case "juegos":
                ContenedorSubeBajas.SetActive(true);
                ContenedorColumpios.SetActive(true);
                deactivateExeptOne(fondos, 5);
                setCasosJuegos();
                break;
        }
    }
    private void ApagarResultado()
    {
        imagenCelebracionConfetti.SetActive(false);
        imagenIntentaloDeNuevo.SetActive(false);
        imagenIncorrecto.SetActive(false);
        // Runs 2.5 s after each result: a correct round fades back to the scene choice, a miss
        // with a try left reopens the input, and a second miss shows BotonContinuar, whose handler
        // does the same fade back.
        if (RespuestaEvaluada)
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
    public void btnContinuar()
    {
        // Reached after a round lost on both tries; RespuestaEvaluada is still false, so
        // volverInicio gives the scene the cross sprite.
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeInicio(JuegoActual));
        BotonContinuar.SetActive(false);
    }
    private IEnumerator MostrarResultado(bool respuestaFueCorrecta)
    {
        UnityEngine.Debug.Log("Mostrar resultado");


        if (respuestaFueCorrecta)
        {
            UnityEngine.Debug.Log("Correcta");
            imagenCelebracionConfetti.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }
        else
        {
            // Shows the right count, e.g. "Hay 27 mariquitas", whichever image follows.
            textoIncorrecta.text = "Hay " + numeroContar + " " + elemento;
            UnityEngine.Debug.Log("Incorrecta");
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

    private void EvaluarEstrella(bool respuestaCorrecta)
    {
        // Since juego counts finished rounds, round 1 paints star 0. overrideSprite leaves each
        // Image's own sprite untouched, and an index past estrellasGFX only logs an error.
        var situacion = juego;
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
            Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
    }
    public IEnumerator waitFadeInicio(string seleccion)
    {
        UnityEngine.Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        // Same polling as waitFadeComienzo; the scene name travels as an argument because
        // volverInicio clears JuegoActual before its switch.
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);
        volverInicio(seleccion);
    }
    public void volverInicio(string seleccion)
    {
        JuegoActual = "";
        inputRespuesta.text = "0";
        // With five scenes and each played button locked, the fifth return brings juego to 5 and
        // ends the game.
        juego++;
        activateObjects(Contenedores,false);
        if (juego < 5)
        {
            
            contenedorBotones.SetActive(true);
            // Restores and then hides every object used this round, so none stays visible for the
            // next one.
            resetLista(Seleccionados);
            activateObjects(Seleccionados, false);
            miniatura.sprite = null;
            // Index 0 is the default when seleccion matches no case below.
            Button botonAux = BotonesEstantes[0].GetComponent<Button>();
            GameObject ticketAux = ticketsBotones[0];
            switch (seleccion)
            {
                //Empieza arbustos
                case "arbustos":
                    botonAux = BotonesEstantes[3].GetComponent<Button>();
                    ticketAux = ticketsBotones[3];
                    break;
                //Variables, caja de arena
                case "caja":
                    botonAux = BotonesEstantes[0].GetComponent<Button>();
                    ticketAux = ticketsBotones[0];
                    break;
                //Nubes y aves
                case "cielo":
                    botonAux = BotonesEstantes[2].GetComponent<Button>();
                    ticketAux = ticketsBotones[2];
                    break;
                //Flores Margaritas y rosas
                case "flores":
                    botonAux = BotonesEstantes[1].GetComponent<Button>();
                    ticketAux = ticketsBotones[1];
                    break;
                case "juegos":
                    botonAux = BotonesEstantes[4].GetComponent<Button>();
                    ticketAux = ticketsBotones[4];
                    textoCasoKids.text = "";
                    break;
            }
            // Locks the played scene so it cannot be chosen again, and marks its ticket with
            // ticket for a correct round or cross for a lost one.
            botonAux.interactable = false;
            if (RespuestaEvaluada)
            {
                ticketAux.GetComponent<Image>().sprite = ticket;
            }
            else
            {
                ticketAux.GetComponent<Image>().sprite = cross;
            }
            Inicio();
        }
        else
        {
            UnityEngine.Debug.Log("Juego Terminado");
            NivelFinalizado();
        }
    }
    private void NivelFinalizado()
    {
        UnityEngine.Debug.Log(buenas + "buenas y " + malas + " malas.");
        canvasFinJuego.SetActive(true);
        // Only one panel is switched off: panelPerdiste when buenas exceeds malas, otherwise
        // panelGanaste, so a tie counts as a loss. Example: 3 first-try rounds plus 2 rounds
        // missed twice give 3 buenas and 4 malas, which switches off panelGanaste.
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
        foreach(GameObject objeto in Lista)
        {
            objeto.SetActive(value);
        }
    }
    public void activateEstanteButtons()
    {
        contenedorBotones.SetActive(true);
        activateObjects(BotonesEstantes,true);
    }
    /// <summary>
    /// Activates only the object at indice and deactivates the rest; an indice outside the list
    /// deactivates all of them.
    /// </summary>
    public void deactivateExeptOne(List<GameObject> lista, int indice)
    {
        int i = 0;
        foreach (GameObject objeto in lista)
        {
            if(indice == i)
            {
                objeto.SetActive(true);
            }
            else
            {
                objeto.SetActive(false);
            }
            i++;
        }
    }
}
