/*
 * Runs a three-level fruit estimation game in a Unity scene. A level is chosen by number, five
 * situations are drawn at random from that level's fixed pool of twenty, and each situation fills
 * the texts, the reference sprite and the group image while hiding the answer buttons.
 * MostrarFruta starts a coroutine that shows the fruit for a time set by the level and then
 * unlocks answering; a button press stores a choice, and ResponderSegunNivelActual grades it,
 * updates the star row and the counters, and fires SituacionFinalizada. That event runs
 * SiguienteSituacion, which either sets up the next situation or shows the end panel, won with
 * three or more correct answers out of five. Level 3 adds a second step in which a typed number
 * must fall inside the chosen interval, and all progress lives in shared fields such as
 * contadorSituacionActual, which sits one past the index of the situation on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SituacionesNivel1 = MAS1.SND_MAS1_SituacionesNivel1;
using SituacionesNivel2 = MAS1.SND_MAS1_SituacionesNivel2;
using SituacionesNivel3 = MAS1.SND_MAS1_SituacionesNivel3;

namespace MAS1 
{
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// SetearNivelActual casts its int straight to this enum, so the declaration order fixes
        /// the numbers: 0 is EnEsperaDeSetearNivel, 1 to 3 are the levels and 4 is Sistematizacion.
        /// Reordering the members changes what every caller selects.
        /// </summary>
        public enum Niveles { EnEsperaDeSetearNivel, Nivel1, Nivel2, Nivel3, Sistematizacion }

        /// <summary>
        /// Animator on the main monkey; MostarFrutas fires its "mostrar" trigger before each fruit
        /// reveal and "esconder" after it.
        /// </summary>
        Animator animMono;
        /// <summary>
        /// Animator of the second monkey, which gets "entrar" and "salir" during a reveal on levels
        /// 1 and 2 only.
        /// </summary>
        Animator animMono2;
        
        /// <summary>
        /// Seconds the fruit image stays visible on level 1. MostarFrutas waits this value minus 2,
        /// then 2 more, so 6 gives 4 s plus 2 s of visible fruit.
        /// </summary>
        private const float tiempoQueDuraraLaFrutaMostradaNivel1 = 6f;
        /// <summary>
        /// Level 2 visibility: 4 gives 2 s plus 2 s.
        /// </summary>
        private const float tiempoQueDuraraLaFrutaMostradaNivel2 = 4f;
        /// <summary>
        /// Level 3 visibility: 2 makes the first wait zero, so the fruit shows only during the
        /// final 2 s wait.
        /// </summary>
        private const float tiempoQueDuraraLaFrutaMostradaNivel3 = 2f;


        Image imagenDeFrutasMostradas;
        /// <summary>
        /// Awake reads this canvas's panels by position, so child 0 must be the won panel and child
        /// 1 the lost panel.
        /// </summary>
        [SerializeField] GameObject canvasFinJuego;
        GameObject panelGanaste;
        GameObject panelPerdiste;
        GameObject btnResponder;
        /// <summary>
        /// Start screen; MenuPrincipal shows it and ComenzarNivel hides it once a level has been
        /// set up.
        /// </summary>
        [SerializeField] GameObject canvasInicioJuego;

        delegate void Situaciones();
        /// <summary>
        /// Raised after a situation is graded. Its only handler is SiguienteSituacion, added in
        /// OnEnable. It is invoked with no null check, so the component must be enabled whenever an
        /// answer is graded.
        /// </summary>
        private event Situaciones SituacionFinalizada;

        

        /// <summary>
        /// Current level; every switch in the class branches on it, and MenuPrincipal puts it back
        /// to EnEsperaDeSetearNivel.
        /// </summary>
        [SerializeField] private Niveles nivelActual;

        /// <summary>
        /// Situations per level. It sets both how many entries are drawn from each pool of twenty
        /// and the counter value at which SiguienteSituacion ends the level.
        /// </summary>
        private const int situacionesCompletadasMaximo = 5;
        private int situacionesCompletadas;
        /// <summary>
        /// Correct answers in the current level. NivelFinalizado compares it with 3, and together
        /// with situacionesIncorrectas it picks which star to paint.
        /// </summary>
        private int situacionesCorrectas;
        private int situacionesIncorrectas;
        /// <summary>
        /// Turned true when the reveal coroutine ends and false when a new situation starts; it is
        /// one of the three flags that grading requires.
        /// </summary>
        private bool puedoResponder;
        /// <summary>
        /// Set by an answer button press and cleared with each new situation.
        /// </summary>
        private bool fuePresionadaAlgunaDeLasRespuestas;
        private bool heRespondidoLaSituacionActual;
        private bool situacionActualFinalizada;
        /// <summary>
        /// Reveals allowed per situation. The remaining count below is refilled on every new
        /// situation and on each level reset, so the fruit can be shown at most twice per
        /// situation.
        /// </summary>
        private const int numeroDeVecesQueSePuedeMostrarLaImagenMaximos = 2;
        private int numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
        
        /// <summary>
        /// Shown for the first four seconds of each reveal and hidden just before the fruit image
        /// appears.
        /// </summary>
        [SerializeField] GameObject atentosGameObject;
        /// <summary>
        /// Made non-interactable for the whole reveal coroutine and interactable again once the
        /// fruit is hidden.
        /// </summary>
        [SerializeField] private Button btn_ClickMono;

        private void OnEnable()
        {
            // Adding the handler here and removing it in OnDisable keeps exactly one subscription
            // while the component is enabled. When it is disabled the event is null, and the
            // direct SituacionFinalizada() calls would throw a NullReferenceException.
            SituacionFinalizada += SiguienteSituacion;
        }

        private void OnDisable()
        {
            SituacionFinalizada -= SiguienteSituacion;
        }

        private void Awake()
        {
            // GameObject.Find only returns active objects with this exact name, so the respond
            // button must be active when Awake runs. After that, ApagarBotonesJuego and
            // PrenderBotonesJuego toggle it through this reference.
            btnResponder = GameObject.Find("btn_ResponderSituacionActual");

            // The null check covers an object that is found but has no Animator. The object itself
            // must exist and be active under this exact name for GetComponent to be reached.
            animMono = GameObject.Find("mono_con_bocas_bocaController").GetComponent<Animator>();
            if (animMono == null)
            {
                Debug.LogError("Animator del mono NO encontrado");
            }

            // Same lookup for the second monkey; its Animator must support the "entrar" and
            // "salir" triggers.
            animMono2 = GameObject.Find("mono_2").GetComponent<Animator>();
            if (animMono2 == null)
            {
                Debug.LogError("Animator del mono2 No Encontrado");
            }

            // The panels are taken by child order, so the won panel must come first under
            // canvasFinJuego and the lost panel second.
            panelGanaste = canvasFinJuego.transform.GetChild(0).gameObject;
            panelPerdiste = canvasFinJuego.transform.GetChild(1).gameObject;

        }

        private void Start()
        {
            // The end canvas starts hidden; NivelFinalizado is the only method that turns it on.
            canvasFinJuego.SetActive(false);
        }

        /// <summary>
        /// Se encarga de setear cada nivel según el public enum Niveles {Nivel1, Nivel2, Nivel3, Sistematizacion}
        /// </summary>
        /// <param name="nivel"></param>
        public void SetearNivelActual(int nivel)
        {
            // Resetting before the cast clears the counters, stars and panels before
            // InicializarNivelX draws five new situations. For example, SetearNivelActual(2)
            // selects Nivel2.
            ResetearNivelActual();
            nivelActual = (Niveles)nivel;
            SetearNivel();
        }

        public void ReiniciarNivelActual()
        {
            // Goes back through SetearNivelActual, so the restarted level gets a fresh random draw
            // of five situations rather than the same ones.
            SetearNivelActual((int)nivelActual);
        }

        /// <summary>
        /// Puts the level back to its first situation. The counter goes to 0 so the next
        /// GenerarSituacion uses index 0, the reveal count is refilled, the scores are zeroed and
        /// every star returns to white with the neutral sprite.
        /// </summary>
        public void ResetearNivelActual()
        {
            ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            // ReiniciarVariables
            contadorSituacionActual = 0;
            // Both panels are turned on because NivelFinalizado only hides one of them. Without
            // this, the panel hidden at the previous level end would stay hidden.
            panelPerdiste.SetActive(true);
            panelGanaste.SetActive(true);
            canvasFinJuego.SetActive(false);

            // ReiniciarNivel
            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;

            // Reiniciando Nivel, se pintan de vuelta las estrellitas
            foreach (Image imagen in estrellasGFX)
            {
                // White undoes the grey tint that a wrong answer applies in
                // CambiarEstrellaActualSegunRespuesta, and the neutral override undoes a won
                // star's sprite.
                imagen.color = Color.white;
                imagen.overrideSprite = spriteEstrellaNeutra;
            }
        }

        /// <summary>
        /// Returns to the start screen with the level unset and clears the same counters and panels
        /// as ResetearNivelActual. The star images are repainted when the next SetearNivelActual
        /// calls ResetearNivelActual.
        /// </summary>
        public void MenuPrincipal()
        {
            nivelActual = Niveles.EnEsperaDeSetearNivel;
            ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            // ReiniciarVariables
            contadorSituacionActual = 0;
            panelPerdiste.SetActive(true);
            panelGanaste.SetActive(true);
            canvasFinJuego.SetActive(false);

            // ReiniciarNivel
            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;

            canvasInicioJuego.SetActive(true);
        }
    
        /// <summary>
        /// Moves Nivel1 to Nivel2, Nivel2 to Nivel3 and Nivel3 to Sistematizacion. From any other
        /// state the level stays the same and an error is logged, and the level is still restarted
        /// below.
        /// </summary>
        public void SiguienteNivel()
        {
            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    nivelActual = Niveles.Nivel2;
                    break;

                case Niveles.Nivel2:
                    nivelActual = Niveles.Nivel3;
                    break;

                case Niveles.Nivel3:
                    nivelActual = Niveles.Sistematizacion;
                    break;

                default:
                    Debug.LogError("ERROR AL SETEAR SIGUIENTE NIVEL");
                    break;
            }
            ResetearNivelActual();
            // ReiniciarNivelActual resets again through SetearNivelActual and then initialises the
            // new level. SetearNivel has no case for Sistematizacion, so that value goes to its
            // default branch.
            ReiniciarNivelActual();
        }


        /// <summary>
        /// Sends the current level to its initialiser, which draws five situations and shows the
        /// first. Whichever branch runs, including the ones that only log, ComenzarNivel then hides
        /// the start canvas.
        /// </summary>
        private void SetearNivel()
        {
            switch (nivelActual)
            {
                case Niveles.EnEsperaDeSetearNivel:
                    Debug.LogError("NO SE HA SETEADO UN NIVEL");
                    break;

                case Niveles.Nivel1:
                    InicializarNivel1();
                    break;

                case Niveles.Nivel2:
                    InicializarNivel2();
                    break;

                case Niveles.Nivel3:
                    InicializarNivel3();
                    break;

                default:
                    Debug.LogError("No SE hA PODIDO INICIALIZAR EL NIVEL, NIVEL NO ENCONTRADO");
                    break;
            }


            ComenzarNivel();
        }

        private void ComenzarNivel()
        {
            canvasInicioJuego.SetActive(false);
        } 


        /// <summary>
        /// Llama a responder de acuerdo al nivel
        /// en el que se esté actualmente jugando.
        /// </summary>
        public void ResponderSegunNivelActual()
        {
            // Debe haberse mostrado la fruta y haberse presionado las respuesta
            // para al fin poder responder.
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                // Each NivelXResponder repeats the guard above. A call made before the fruit was
                // revealed, or before a button press, does nothing and logs nothing.
                switch (nivelActual)
                {
                    case Niveles.EnEsperaDeSetearNivel:
                        Debug.Log("No se ha Seteado algún nivel");
                        break;

                    case Niveles.Nivel1:
                        Debug.LogError("intento Responder");
                        Nivel1Responder();
                        Debug.LogError("respondi");
                        break;

                    case Niveles.Nivel2:
                        Debug.LogError("intento Responder");
                        Nivel2Responder();
                        Debug.LogError("respondi");
                        break;

                    case Niveles.Nivel3:
                        Debug.LogError("intento Responder");
                        Nivel3Responder();
                        Debug.LogError("respondi");
                        break;

                    default:
                        Debug.LogError("No hay un nivel actual siendo Utilizado");
                        break;
                }

                // On levels 1 and 2 every graded answer finishes the situation, so the event is
                // raised here. Level 3 raises it from its own methods, because a correct first
                // step keeps the same situation open for a typed number.
                if (nivelActual == Niveles.Nivel1 || nivelActual == Niveles.Nivel2)
                {
                    SituacionFinalizada();
                }
            }
        }


        /// <summary>
        /// Starts the reveal coroutine with the level's display time and spends one of the
        /// situation's two reveals. Once none are left, calls only log. The count is spent even
        /// when the level is unset and no coroutine starts.
        /// </summary>
        public void MostrarFruta(GameObject imagenFruta)
        {
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0)
            {
                switch (nivelActual)
                {
                    case Niveles.EnEsperaDeSetearNivel:
                        Debug.LogError("NO HAY NIVEL SETEADO");
                        break;

                    case Niveles.Nivel1:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel1));
                        break;

                    case Niveles.Nivel2:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel2));
                        break;

                    case Niveles.Nivel3:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel3));
                        break;

                    default:
                        Debug.LogError("ERROR DESCONOCIDO");
                        break;

                }
                // The decrement happens as the coroutine starts, not when it finishes, so a second
                // call during a reveal still uses up a reveal.
                RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante();
            } else
            {
                Debug.Log("No se puede volveer a mostar la imagen en esta situacion (numero de muestras agotadas)");
            }

        }

        private void MostartImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(true);
        }

        private void EsconderImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(false);
        }

        private void ResetearNumeroDeVecesQuePuedoMostrarLaImagen()
        {
            // Called from SiguienteSituacion, ResetearNivelActual and MenuPrincipal, so every new
            // situation or level allows two reveals again.
            numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
        }

        /// <summary>
        /// Keeps the remaining count from going below zero; at zero it only logs.
        /// </summary>
        public void RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante()
        {
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0)
            {
                numeroDeVecesQueSePuedeMostrarLaImagenRestantes--;
            } else
            {
                Debug.Log("NO QUEDAN INTENTOS RESTANTES PARA ESTA SITUACIÓN!");
            }
        }

        /// <summary>
        /// Hides the respond button and both answer images. Every SetearSituacionNivelX calls it,
        /// so nothing can be answered before the fruit is shown, and NivelFinalizado calls it when
        /// the level ends.
        /// </summary>
        private void ApagarBotonesJuego()
        {
            // apagar botones de juego del nivel
            GameObject btnResponderActualSituacion = btnResponder;
            // The answer buttons are reached through their Image components, so imageMasDe and
            // imageMenosDe must sit on the button objects themselves.
            GameObject btnMasQue = imageMasDe.gameObject;
            GameObject btnMenosQue = imageMenosDe.gameObject;

            btnResponderActualSituacion.SetActive(false);
            btnMasQue.SetActive(false);
            btnMenosQue.SetActive(false);
        }

        /// <summary>
        /// Counterpart to ApagarBotonesJuego, run 0.3 s after the reveal coroutine hides the fruit.
        /// </summary>
        private void PrenderBotonesJuego()
        {
            // prender botones de juego del nivel
            GameObject btnResponderActualSituacion = btnResponder;
            GameObject btnMasQue = imageMasDe.gameObject;
            GameObject btnMenosQue = imageMenosDe.gameObject;

            btnResponderActualSituacion.SetActive(true);
            btnMasQue.SetActive(true);
            btnMenosQue.SetActive(true);
        }

        /// <summary>
        /// Timeline of one reveal, counted from the call. At 0 s the monkey button is locked,
        /// earlier result graphics are hidden and atentos is shown. At 1 s the main monkey gets
        /// "mostrar". At 4 s the second monkey enters on levels 1 and 2, atentos hides and the
        /// fruit appears. The second monkey leaves after time - 2 more seconds, and the fruit hides
        /// 2 s later. With level 2's 4 s, the fruit is visible from 4 s to 8 s.
        /// </summary>
        private IEnumerator MostarFrutas(GameObject imagenFruta, float time)
        {
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, false);
            ApagarResultado();

            atentosGameObject.SetActive(true);
            yield return new WaitForSeconds(1.0f);
            SetTriggerAnimatorMono("mostrar");
            yield return new WaitForSeconds(3f);
            if (nivelActual != Niveles.Nivel3)
            {
                SetTriggerAnimatorMono2("entrar");
            }
            
            atentosGameObject.SetActive(false);
            MostartImagen(imagenFruta);

            // A time below 2 s would make this wait negative; the three constants are 6, 4 and 2,
            // which give 4, 2 and 0 s.
            yield return new WaitForSeconds(time - 2f);
            if (nivelActual != Niveles.Nivel3)
            {
                SetTriggerAnimatorMono2("salir");
            }
            
            yield return new WaitForSeconds(2f);
            EsconderImagen(imagenFruta);
            // The main monkey's "esconder" trigger follows the image being hidden, mirroring the
            // "mostrar" at the start.
            SetTriggerAnimatorMono("esconder");
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, true);
            // Answering unlocks only here: imagenFueMostrada and puedoResponder turn true
            // together, and the buttons appear 0.3 s later.
            ImagenFueMostrada();
            puedoResponder = true;
            yield return new WaitForSeconds(0.3f);
            PrenderBotonesJuego();
        }

        private void SetTriggerAnimatorMono(string triggerName)
        {
            animMono.SetTrigger(triggerName);
        }

        /// <summary>
        /// Accepts only "entrar" and "salir"; any other name logs an error and sets no trigger.
        /// </summary>
        private void SetTriggerAnimatorMono2(string triggerName)
        {
            switch (triggerName)
            {
                case "entrar":
                    animMono2.SetTrigger("entrar");
                    break;

                case "salir":
                    animMono2.SetTrigger("salir");
                    break;

                default:
                    Debug.LogError("ERROR AL SETEAR TRIGGER DEL MONO 2");
                    break;
            }
        }

        /// <summary>
        /// Sets interactable on the given button; true lets it be clicked again.
        /// </summary>
        private void BloquearDesbloquearInteractuarConMono(Button btn, bool activarInteractuable)
        {
            btn.interactable = activarInteractuable;
        }  




        public void ReiniciarNivel()
        {
        }


        private void ReiniciarVariables()
        {
        }

        /// <summary>
        /// Situation counter shared by all levels. ResetearNivelActual sets it to 0 before any
        /// level starts, replacing the serialized 1. GenerarSituacionNivelX uses it as the index to
        /// show and then adds one, so while a situation is being answered, its index is
        /// contadorSituacionActual - 1.
        /// </summary>
        [SerializeField] private int contadorSituacionActual = 1;
        /// <summary>
        /// Método que se encarga de llamar la situacion siguiente, 
        /// si quedan pocas situaciones, debe dar los resultados finales
        /// </summary>
        private void SiguienteSituacion()
        {
            // For example, after the first answer the counter is 1, so 1 < 5 shows index 1 and
            // moves the counter to 2. After the fifth answer the counter is 5, the test fails and
            // the level ends.
            if (contadorSituacionActual < situacionesCompletadasMaximo)
            {

                switch (nivelActual)
                {
                    case Niveles.Nivel1:
                        GenerarSituacionNivel1();
                        break;

                    case Niveles.Nivel2:
                        GenerarSituacionNivel2();
                        break;

                    case Niveles.Nivel3:
                        GenerarSituacionNivel3();
                        break;

                    case Niveles.EnEsperaDeSetearNivel:
                        break;

                    default:
                        break;
                }
                // Each new situation starts locked: the reveal count goes back to two and all
                // three answer flags are cleared, so the fruit has to be revealed again before the
                // next answer.
                ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
                puedoResponder = false;
                imagenFueMostrada = false;
                fuePresionadaAlgunaDeLasRespuestas = false;
                

            } else
            {
                // Runs once the five situations are used up and shows the won or lost panel from
                // situacionesCorrectas.
                NivelFinalizado();
                Debug.Log("NIVEL FINALIZADO, MOSTRAR PANEL FIN DE PANTALLA");
            }
        }

        [SerializeField] public Sprite spriteEstrellaNeutra;
        [SerializeField] public Sprite spriteEstrellaConseguida;
        /// <summary>
        /// One image per situation, painted in answer order; ResetearNivelActual returns every
        /// entry to white and the neutral sprite.
        /// </summary>
        [SerializeField] public Image[] estrellasGFX;
        private void CambiarEstrellaActualSegunRespuesta(bool respuestaCorrecta)
        {
            // Answers counted so far minus one gives the star for the answer just scored. For
            // example, 2 correct and 1 wrong gives index 2, the third star. Callers raise a
            // counter before calling, so the first answer gives index 0.
            int indexEstrella = situacionesCorrectas + situacionesIncorrectas - 1;
            Debug.LogWarning("situacion: " + indexEstrella);
            if (estrellasGFX.Length >= indexEstrella)
            {
                if (respuestaCorrecta)
                {
                    Debug.Log("IntentandoSetearEstrella");
                    // A won star keeps its white colour and only swaps to the achieved sprite.
                    estrellasGFX[indexEstrella].overrideSprite = spriteEstrellaConseguida;
                } else
                {
                    Debug.LogError("Estrella No Conseguida");
                    // A missed star keeps its neutral sprite and is tinted grey;
                    // ResetearNivelActual turns it white again.
                    Color colorEstrellaNoGanada = new Color32(132, 132, 132, 255);
                    estrellasGFX[indexEstrella].color = colorEstrellaNoGanada;
                }
            } else
            {
                Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
            }
        }

        #region Setear GFX de lo que se Muestra
        [SerializeField] private Text txtElementosSueltos;
        [SerializeField] private Text txtGrupos;
        [SerializeField] private Text txtReferenteFrutas;


        [SerializeField] private Image imagenReferente;


        /// <summary>
        /// Builds a Resources path from the level number and the situation's sitNumero. For
        /// example, level 2 with sitNumero 7 gives SND_MAS1/Frutas/NIVEL2/N2_S7. The loaded sprite
        /// goes onto the group image, and Resources.Load returns null when no sprite exists at that
        /// path.
        /// </summary>
        private void CargarImagenGruposElementos(int nivel, int indexSituacion)
        {
            string rutaImagenes = "SND_MAS1/Frutas/NIVEL";
            switch (nivel)
            {
                case 1:  
                    rutaImagenes += nivel + "/N1_S" + preguntasNivel1[indexSituacion].sitNumero;
                    break;

                case 2:
                    rutaImagenes += nivel + "/N2_S" + preguntasNivel2[indexSituacion].sitNumero;
                    break;

                case 3:
                    rutaImagenes += nivel + "/N3_S" + preguntasNivel3[indexSituacion].sitNumero;
                    break;

                // For any other level number the path stays as the bare prefix, with no situation
                // part.
                default:
                    Debug.LogError("ERROR AL SETEAR LA IMAGEN DE GRUPOS ELEMENTOS");
                    break;
            }

            Sprite spriteGruposDeFrutaYElementosSueltos = Resources.Load<Sprite>(rutaImagenes);
            // The group image is looked up by name on every call, so it must be active under that
            // exact name whenever a situation is set up.
            GameObject.Find("Imagen_GruposDePlatanos_ElementosPlatanos").GetComponent<Image>().overrideSprite = spriteGruposDeFrutaYElementosSueltos;
        }





        /// <summary>
        /// Fills the group image and the two count texts, then picks the reference sprite and
        /// caption from the situation's fruit and numeroReferente. Level 1 reads
        /// cantidadDeGruposDeDiez, while levels 2 and 3 read cantidadDeGrupos. The unset state
        /// leaves everything untouched.
        /// </summary>
        private void MostrarImagenesGruposDeFrutas(int indexSituacion)
        {
            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    CargarImagenGruposElementos(1, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel1[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel1[indexSituacion].cantidadDeGruposDeDiez;
                    break;

                case Niveles.Nivel2:
                    CargarImagenGruposElementos(2, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel2[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text =           "Grupos de fruta " + preguntasNivel2[indexSituacion].cantidadDeGrupos;
                    break;

                case Niveles.Nivel3:
                    CargarImagenGruposElementos(3, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel3[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel3[indexSituacion].cantidadDeGrupos;
                    break;

                case Niveles.EnEsperaDeSetearNivel:
                    break;
            }
            // The fruit index passed on is 0 for plátanos, 1 for manzanas and 2 for frutillas,
            // matching the outer switch in CambiarSpriteReferente.
            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    switch (preguntasNivel1[indexSituacion].frutas)
                    {
                        case SituacionesNivel1.Frutas.platanos:
                            // Every level 1 entry has numeroReferente 10, so level 1 always ends
                            // up in the third slot of the fruit's sprite array.
                            CambiarSpriteReferente(0, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente + " Plátanos.";
                            break;

                        case SituacionesNivel1.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente + " Manzanas.";
                            break;

                        case SituacionesNivel1.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente + " Frutillas.";
                            break;

                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;

                case Niveles.Nivel2:
                    // Level 2 pool entries use references 2, 5 and 10, all of which
                    // CambiarSpriteReferente maps to a slot.
                    switch (preguntasNivel2[indexSituacion].frutas)
                    {
                        case SituacionesNivel2.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " Plátanos.";
                            break;

                        case SituacionesNivel2.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " Manzanas.";
                            break;

                        case SituacionesNivel2.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " Frutillas.";
                            break;

                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;

                case Niveles.Nivel3:
                    // Level 3 has the same reference values as level 2, so the same three slots
                    // per fruit cover it.
                    switch (preguntasNivel3[indexSituacion].frutas)
                    {
                        case SituacionesNivel3.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " Plátanos.";
                            break;

                        case SituacionesNivel3.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " Manzanas.";
                            break;

                        case SituacionesNivel3.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " Frutillas.";
                            break;

                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;

                case Niveles.EnEsperaDeSetearNivel:
                    break;
            }
        }

        #region sprites del referente

        [Header("Imágenes Referente")]
        [SerializeField] private Sprite[] sprPlatanos;
        [SerializeField] private Sprite[] sprManzanas;
        [SerializeField] private Sprite[] sprFrutillas;

        [Space]
        [SerializeField] private Sprite platanos10;
        [SerializeField] private Sprite manzanas10;
        [SerializeField] private Sprite frutillas10;

        /// <summary>
        /// Método que cambia el sprite de las imágenes de referente que se muestran en la situación 
        /// actual.
        /// </summary>
        /// <param name="fruta"></param>
        /// <param name="indexReferente"></param>
        private void CambiarSpriteReferente(int fruta, int indexReferente)
        {
            // Maps the fruit index to one array and the reference count to a slot: 2 goes to 0, 5
            // to 1 and 10 to 2. For example, manzanas with 5 shows sprManzanas[1]. Any other count
            // only logs and leaves the previous sprite on imagenReferente.
            switch (fruta)
            {
                // PLATANOS
                case 0:
                    switch (indexReferente)
                    {
                        // 2
                        case 2:
                            imagenReferente.overrideSprite = sprPlatanos[0];
                            break;

                        // 5
                        case 5:
                            imagenReferente.overrideSprite = sprPlatanos[1];
                            break;

                        // 10                  
                        case 10:
                            imagenReferente.overrideSprite = sprPlatanos[2];
                            break;

                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;

                // MANZANAS
                case 1:
                    switch (indexReferente)
                    {
                        // 2
                        case 2:
                            imagenReferente.overrideSprite = sprManzanas[0];
                            break;

                        // 5
                        case 5:
                            imagenReferente.overrideSprite = sprManzanas[1];
                            break;

                        // 10
                        case 10:
                            imagenReferente.overrideSprite = sprManzanas[2];
                            break;

                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;

                // FRUTILLAS
                case 2:
                    switch (indexReferente)
                    {
                        // 2
                        case 2:
                            imagenReferente.overrideSprite = sprFrutillas[0];
                            break;

                        // 5
                        case 5:
                            imagenReferente.overrideSprite = sprFrutillas[1];
                            break;

                        // 10
                        case 10:
                            imagenReferente.overrideSprite = sprFrutillas[2];
                            break;

                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;


                default:
                    Debug.LogError("ERROR AL CAMBIAR EL SPRITE DE REFERENTE");
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Reveal completed for the current situation. It is set at the end of MostarFrutas and
        /// cleared by SiguienteSituacion, and all three grading guards require it.
        /// </summary>
        private bool imagenFueMostrada = false;
        private void ImagenFueMostrada()
        {
            imagenFueMostrada = true;
        }
        #endregion

        #region GFX Resultados
        [Space]
        [SerializeField] private GameObject placeholderTextoNo;
        [SerializeField] private GameObject placeholderTextoYes;
        [SerializeField] private GameObject imagenCelebracionConfetti;
        [SerializeField] private GameObject imagenIntentaloDeNuevo;

        /// <summary>
        /// Turns on either the success text and confetti or the retry image. Nothing here turns
        /// them off; ApagarResultado does.
        /// </summary>
        private void MostrarResultado(bool respuestaCorrecta)
        {
            if (respuestaCorrecta)
            {
                placeholderTextoYes.SetActive(true);
                imagenCelebracionConfetti.SetActive(true);
            } else
            {
                imagenIntentaloDeNuevo.SetActive(true);
            }
        }
        #endregion

        /// <summary>
        /// Hides every result graphic. It runs 2.5 s after a result is shown and at the start of
        /// each reveal, so a result still on screen disappears as soon as the fruit is shown again.
        /// </summary>
        private void ApagarResultado()
        {
            placeholderTextoYes.SetActive(false);
            placeholderTextoNo.SetActive(false);
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
        }

        #region Métodos Fin Nivel
        /// <summary>
        /// Shows the end canvas with one panel left on. Three or more correct answers hide the lost
        /// panel, so 3 correct and 2 wrong shows the won panel, and 2 correct and 3 wrong shows the
        /// lost one. The game buttons are hidden so the finished level takes no more answers.
        /// </summary>
        private void NivelFinalizado()
        {
            canvasFinJuego.SetActive(true);
            if (situacionesCorrectas >= 3)
            {
                panelPerdiste.SetActive(false);
            } else
            {
                panelGanaste.SetActive(false);
            }
            ApagarBotonesJuego();
        }
        #endregion

        /// <summary>
        /// Shows the result graphics for 2.5 s and hides them; both branches do the same steps with
        /// the flag passed through.
        /// </summary>
        private IEnumerator MostrarGFXResultadoRespuesta(bool respuestaFueCorrecta)
        {
            if (respuestaFueCorrecta)
            {
                this.MostrarResultado(respuestaFueCorrecta);
                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            }
            else
            {
                this.MostrarResultado(respuestaFueCorrecta);
                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            }
        }

        #region Instanciar Nivel 1

        #region Textos según Nivel

        /// <summary>
        /// The five situations drawn for the current run, in play order. GenerarSituacionNivel1
        /// indexes it by the counter, and Nivel1Responder grades at contadorSituacionActual - 1.
        /// </summary>
        private List<SituacionesNivel1> preguntasNivel1 = new List<SituacionesNivel1>();

        /// <summary>
        /// Fixed pool of twenty level 1 situations. respuestaCorrectaMasDeAlternativaRespuesta is
        /// compared with masDeRespuesta, so true means Nivel1SetearRespuesta(true) is graded
        /// correct. For example, entry 1 has 2 groups, 2 loose elements, alternative 20 and the
        /// value true. sitNumero also names the group image file.
        /// </summary>
        private List<SituacionesNivel1> situacionesNivel1 = new List<SituacionesNivel1>
        {
            new SituacionesNivel1 { sitNumero = 1, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 2, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 2, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 7, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 3, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 4, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 3, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 5, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 6, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 9, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 7, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 4, alternativaRespuesta = 10, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 8, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 5, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 9, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 6, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 10, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 5, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 11, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 6, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 12, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 7, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 13, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 2, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 14, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 6, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 15, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 4, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 16, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 4, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 17, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 3, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 18, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 6, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new SituacionesNivel1 { sitNumero = 19, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 5, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new SituacionesNivel1 { sitNumero = 20, numeroReferente = 10, frutas = SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 5, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false },
        };


        [Header("Botones Respuesta")]
        [SerializeField] private Image imageMasDe;
        [SerializeField] private Image imageMenosDe;

        /// <summary>
        /// Neutral sprite put back on both answer buttons each time a level 1 situation is set up.
        /// </summary>
        [SerializeField] private Sprite spriteBtnNoElegido;

        [Space]
        [SerializeField] private Text txtMasDe;
        [SerializeField] private Text txtMenosDe;

        /// <summary>
        /// Si es true, la respuesta es "mas que". False, es "menos que"
        /// </summary>
        [Space]
        private bool masDeRespuesta = true;
        /// <summary>
        /// Draws the five level 1 situations and shows the first. The counter is already 0 from
        /// ResetearNivelActual, so index 0 is used.
        /// </summary>
        private void InicializarNivel1()
        {
            Debug.LogError("INIT NIVEL 1");

            InitSituacionesNivel1();
            GenerarSituacionNivel1();
        }


        private void InitSituacionesNivel1()
        {
            
            // Replaces the previous draw every time a level 1 run starts.
            preguntasNivel1 = ElegirSituacionesNivel1(situacionesNivel1);
        }

        private void GenerarSituacionNivel1()
        {
            // Counter values 0 to 4 map straight to a situation index. Any other value only logs,
            // and the counter still increases below.
            switch (contadorSituacionActual)
            {
                case 0:
                    SetearSituacionNivel1(0);
                    break;

                case 1:
                    SetearSituacionNivel1(1);
                    break;

                case 2:
                    SetearSituacionNivel1(2);
                    break;

                case 3:
                    SetearSituacionNivel1(3);
                    break;

                case 4:
                    SetearSituacionNivel1(4);
                    break;  

                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }
            Debug.LogError("CONTADORR: " + contadorSituacionActual);
            // After this the counter is one past the index on screen, which Nivel1Responder relies
            // on when it subtracts one.
            contadorSituacionActual++;
        }

        #region Setear Situaciones
        /// <summary>
        /// Locks the buttons, writes both captions from one threshold, resets the button sprites
        /// and scales, then shows the groups and the reference. For example, alternativaRespuesta
        /// 30 gives "Más de 30 frutas." and "Menos de 30 frutas.".
        /// </summary>
        private void SetearSituacionNivel1(int indexSituacion)
        {
            ApagarBotonesJuego();
            txtMasDe.text =   "Más de "  + preguntasNivel1[indexSituacion].alternativaRespuesta + " frutas.";
            txtMenosDe.text = "Menos de " + preguntasNivel1[indexSituacion].alternativaRespuesta + " frutas.";

            imageMasDe.overrideSprite =   spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            //tamaño bonito
            RectTransform tamañoMasDe = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform tamañoMenosDe = imageMenosDe.gameObject.GetComponent<RectTransform>();
            // The scale of both button images, and of each one's first child, goes back to 1 for
            // every new level 1 situation.
            tamañoMasDe.localScale = new Vector2(1f, 1f);
            tamañoMenosDe.localScale = new Vector2(1f, 1f);
            RectTransform cuadroCheckMasDe = tamañoMasDe.GetChild(0).GetComponent<RectTransform>();
            RectTransform cuadroCheckMenosDe = tamañoMenosDe.GetChild(0).GetComponent<RectTransform>();
            cuadroCheckMasDe.localScale = new Vector2(1f, 1f);
            cuadroCheckMenosDe.localScale = new Vector2(1f, 1f);

            MostrarImagenesGruposDeFrutas(indexSituacion);
        }
        #endregion

        /// <summary>
        /// Records the pressed button for all levels, since levels 2 and 3 grade the same
        /// masDeRespuesta. A press while puedoResponder is false turns it and the pressed flag on,
        /// but grading still needs imagenFueMostrada, which only the reveal sets. After a reveal, a
        /// press sets the pressed flag. Each press overwrites the choice, so the last one counts.
        /// </summary>
        public void Nivel1SetearRespuesta(bool masDe)
        {
            if (!puedoResponder)
            {
                puedoResponder = true;
                fuePresionadaAlgunaDeLasRespuestas = true;
            }
            else
            {
                if (puedoResponder && imagenFueMostrada)
                {
                    fuePresionadaAlgunaDeLasRespuestas = true;
                }
            }

            masDeRespuesta = masDe;
        }

        /// <summary>
        /// Compares the stored choice with the situation at contadorSituacionActual - 1. For
        /// example, pool entry 1 is marked true, so a press of Nivel1SetearRespuesta(true) scores
        /// it as correct.
        /// </summary>
        private void Nivel1Responder()
        {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                Debug.LogError("CONTADOR" + contadorSituacionActual);

                if (preguntasNivel1[contadorSituacionActual - 1].respuestaCorrectaMasDeAlternativaRespuesta == masDeRespuesta)
                {
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));

                    // The counter goes up before the star call because the star index is worked
                    // out from the updated totals.
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);

                    
                } else
                {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));

                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 1");
        }

        /// <summary>
        /// Copies the pool and draws situacionesCompletadasMaximo entries from the copy. The
        /// removals happen only on the copy, so situacionesNivel1 keeps all twenty entries for the
        /// next run.
        /// </summary>
        private List<SituacionesNivel1> ElegirSituacionesNivel1(List<SituacionesNivel1> listaOriginalAUsar)
        {

            List<SituacionesNivel1> listaARetornar = new List<SituacionesNivel1>();
            List<SituacionesNivel1> listaParaSacarElementos = new List<SituacionesNivel1>();

            //Se copia la lista original para no afectarla al sacar elementos.
            foreach (var item in listaOriginalAUsar)
            {
                listaParaSacarElementos.Add(item);
            }
            AgregarElementoAleatorioALaLista(situacionesCompletadasMaximo, listaParaSacarElementos, listaARetornar);

            return listaARetornar;
        }

        /// <summary>
        /// Recursive draw without repeats. Each call picks a random index in [0, Count), moves that
        /// entry to the result, then recurses with contador one lower; from 20 entries, five calls
        /// leave 15. The source must hold at least contador entries, because Random.Range(0, 0)
        /// returns 0 and the index would be out of range.
        /// </summary>
        private void AgregarElementoAleatorioALaLista(int contador, List<SituacionesNivel1> listaAUsar, List<SituacionesNivel1> listaARetornar)
        {
            if (contador > 0)
            {
                int indexAleatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[indexAleatorio]);
                listaAUsar.RemoveAt(indexAleatorio);
                contador--;            
                AgregarElementoAleatorioALaLista(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion

        #region Instanciar Nivel 2
        /// <summary>
        /// Level 2 follows the level 1 path: draw five situations, then show the one at the
        /// counter, which is 0 after the reset.
        /// </summary>
        private void InicializarNivel2()
        {
            InitSituacionesNivel2();
            GenerarSituacionNivel2();
        }

        private void GenerarSituacionNivel2()
        {
            // Same counter-to-index mapping as level 1. The counter increases even on the logging
            // branch.
            switch (contadorSituacionActual)
            {
                case 0:
                    SetearSituacionNivel2(0);
                    break;

                case 1:
                    SetearSituacionNivel2(1);
                    break;

                case 2:
                    SetearSituacionNivel2(2);
                    break;

                case 3:
                    SetearSituacionNivel2(3);
                    break;

                case 4:
                    SetearSituacionNivel2(4);
                    break;  

                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }
            contadorSituacionActual++;
        }


        [Header("Textos Botones Nivel 2 y Nivel 3")]
        [SerializeField] private Text txtEntreAYB;
        [SerializeField] private Text txtEntreCYD;
        /// <summary>
        /// Locks the buttons and writes both intervals from the drawn situation. For example, entry
        /// 8 gives "Entre 15 y 20." and "Entre 20 y 25.". Unlike level 1, it leaves the button
        /// sprites and scales as they are.
        /// </summary>
        private void SetearSituacionNivel2(int indexSituacion)
        {
            ApagarBotonesJuego();

            txtEntreAYB.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta11 + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta12 + ".";
            txtEntreCYD.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta21 + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta22 + ".";

            Debug.Log(preguntasNivel2[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        #region Setear Situaciones
        private List<SituacionesNivel2> preguntasNivel2 = new List<SituacionesNivel2>();

        /// <summary>
        /// Fixed pool of twenty level 2 situations. alternativaCorrectaEsLaUno is graded against
        /// masDeRespuesta, so true expects the first interval, alternativaRespuesta11 to 12. For
        /// example, entry 9, with reference 5, 3 groups and 2 loose, is marked true for 15 to 20.
        /// </summary>
        private List<SituacionesNivel2> situacionesNivel2 = new List<SituacionesNivel2>
        {
            new SituacionesNivel2 { sitNumero = 1, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 2, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 3, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 4, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 5, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 6, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 7, numeroReferente = 2, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 8, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 9, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 10, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 11, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 10, alternativaRespuesta12 = 15, alternativaRespuesta21 = 15, alternativaRespuesta22 = 20, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 12, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 5, alternativaRespuesta12 = 10, alternativaRespuesta21 = 10, alternativaRespuesta22 = 15, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 13, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 14, numeroReferente = 5, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 15, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 30, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 16, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 8, alternativaRespuesta11 = 25, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 17, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 30, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 18, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 9, alternativaRespuesta11 = 35, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = true },
            new SituacionesNivel2 { sitNumero = 19, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 35, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false },
            new SituacionesNivel2 { sitNumero = 20, numeroReferente = 10, frutas = SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 7, alternativaRespuesta11 = 40, alternativaRespuesta12 = 45, alternativaRespuesta21 = 45, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false },
        };

        private void InitSituacionesNivel2()
        {    
            // Replaces the previous draw, then logs which interval is correct for each of the five
            // drawn situations.
            preguntasNivel2 = ElegirSituacionesNivel2(situacionesNivel2);

            foreach (var item in preguntasNivel2)
            {
                Debug.Log(item.alternativaCorrectaEsLaUno);
            }
        }
        #endregion

        /// <summary>
        /// Same grading as level 1, but compared against alternativaCorrectaEsLaUno. The button
        /// that calls Nivel1SetearRespuesta(true) picks the first interval.
        /// </summary>
        private void Nivel2Responder()
        {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                // The situation being answered is at contadorSituacionActual - 1, since
                // GenerarSituacionNivel2 has already moved the counter on.
                if (preguntasNivel2[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                {
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                } else
                {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 2");
        }

        /// <summary>
        /// Same copy-then-draw as level 1, so situacionesNivel2 keeps all twenty entries between
        /// runs.
        /// </summary>
        private List<SituacionesNivel2> ElegirSituacionesNivel2(List<SituacionesNivel2> listaOriginalAUsar)    
        {

            List<SituacionesNivel2> listaARetornar = new List<SituacionesNivel2>();
            List<SituacionesNivel2> listaParaSacarElementos = new List<SituacionesNivel2>();

            //Se copia la lista original para no afectarla al sacar elementos.
            foreach (var item in listaOriginalAUsar)
            {
                listaParaSacarElementos.Add(item);
            }

            AgregarElementoAleatorioALaListaSituaciones2(situacionesCompletadasMaximo, listaParaSacarElementos, listaARetornar);

            return listaARetornar;
        }

        /// <summary>
        /// Same recursive draw without repeats; the pool must hold at least contador entries.
        /// </summary>
        private void AgregarElementoAleatorioALaListaSituaciones2(int contador, List<SituacionesNivel2> listaAUsar, List<SituacionesNivel2> listaARetornar)
        {
            if (contador > 0)
            {
                int indexAleatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[indexAleatorio]);
                listaAUsar.RemoveAt(indexAleatorio);
                contador--;
                AgregarElementoAleatorioALaListaSituaciones2(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion

        #region Inicializar Nivel 3

        private List<SituacionesNivel3> preguntasNivel3 = new List<SituacionesNivel3>();

        /// <summary>
        /// Fixed pool of twenty level 3 situations. The first step uses alternativaCorrectaEsLaUno
        /// as on level 2; Nivel3ResponderParte2 then checks the typed number against
        /// alternativaRespuesta11 to 12 or 21 to 22.
        /// </summary>
        private List<SituacionesNivel3> situacionesNivel3 = new List<SituacionesNivel3>
        {
            new SituacionesNivel3 { sitNumero = 1, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 2, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 3, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 4, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 5, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 6, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 7, numeroReferente = 2, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 8, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 6, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 9, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 8, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 25, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 10, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 8, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 11, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 6, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 12, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 5, alternativaRespuesta12 = 15, alternativaRespuesta21 = 15, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 13, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 5, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 30, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 14, numeroReferente = 5, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 7, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 15, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 25, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 16, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 5, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 17, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 7, alternativaRespuesta11 = 35, alternativaRespuesta12 = 45, alternativaRespuesta21 = 45, alternativaRespuesta22 = 55, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 18, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 8, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 19, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 5, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new SituacionesNivel3 { sitNumero = 20, numeroReferente = 10, frutas = SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
        };

        /// <summary>
        /// Which step of a level 3 situation the next answer grades. SetearSituacionNivel3 sets it
        /// true, and a correct first step sets it false.
        /// </summary>
        [SerializeField] private bool respondiendoParte1 = true;
        [Header("Parte 2 Nivel 3")]
        [SerializeField] private GameObject contendorInputRespuestaNivel3Parte2;
        [SerializeField] private InputField inputRespuestaNivel3PArte2;
        /// <summary>
        /// Number typed for the second step. It is zeroed when that step opens and whenever
        /// TryParse rejects the text.
        /// </summary>
        [SerializeField] private int respuestaIngresadaNivel3Parte2 = 0;
        


        /// <summary>
        /// Draws five level 3 situations and shows the first, as on the other levels.
        /// </summary>
        private void InicializarNivel3()
        {
            InitSituacionesNivel3();
            GenerarSituacionNivel3();

        }

        private void GenerarSituacionNivel3()
        {
            // Same counter-to-index mapping as the other levels.
            switch (contadorSituacionActual)
            {
                case 0:
                    SetearSituacionNivel3(0);
                    break;

                case 1:
                    SetearSituacionNivel3(1);
                    break;

                case 2:
                    SetearSituacionNivel3(2);
                    break;

                case 3:
                    SetearSituacionNivel3(3);
                    break;

                case 4:
                    SetearSituacionNivel3(4);
                    break;

                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }
            contadorSituacionActual++;
        }


        /// <summary>
        /// Forces the first step for each new situation before writing the two intervals.
        /// </summary>
        private void SetearSituacionNivel3(int indexSituacion)
        {
            ApagarBotonesJuego();
            respondiendoParte1 = true;
            txtEntreAYB.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta11 + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta12 + ".";
            txtEntreCYD.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta21 + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta22 + ".";

            Debug.Log(preguntasNivel3[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }
        #endregion

        #region Setear situaciones


        private void InitSituacionesNivel3()
        {
            // Replaces the previous level 3 draw with five new entries.
            preguntasNivel3 = ElegirSituacionesNivel3(situacionesNivel3);
        }

        #endregion

        /// <summary>
        /// Routes the same respond call to the step currently open, so one button serves both
        /// steps.
        /// </summary>
        private void Nivel3Responder()
        {
            if (respondiendoParte1)
            {
                Nivel3ResponderParte1();
            } else
            {
                Nivel3ResponderParte2();
            }
           
        }

        /// <summary>
        /// A wrong pick ends the situation at once with a miss. A correct pick scores nothing yet:
        /// it hides the interval buttons and shows the number input. The three flags stay set, so
        /// the next ResponderSegunNivelActual call goes straight to the second step.
        /// </summary>
        private void Nivel3ResponderParte1()
        {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                {
                    respondiendoParte1 = false;
                    SeteoParaResponderNivel3Parte2();

                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);
                }
                else
                {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                    // Raised only on a miss here; on a correct pick the same situation stays on
                    // screen for the second step.
                    SituacionFinalizada();
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 3");
        }

        /// <summary>
        /// Checks the typed number against the interval marked correct, with both bounds included,
        /// then restores the buttons, scores and finishes the situation in every case. For example,
        /// entry 18 marks 20 to 30: typing 28 or 30 scores, and typing 31 is a miss.
        /// </summary>
        private void Nivel3ResponderParte2()
        {
            Debug.Log("Valor intervalo parte 3: " + respuestaIngresadaNivel3Parte2);
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                // This branch covers entries whose first interval is correct. Otherwise the number
                // is compared with alternativaRespuesta21 to 22; for example, entry 20 accepts 25
                // through 35.
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno)
                {
                    if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12)
                    {
                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);

                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta CORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(true));
                        situacionesCorrectas++;
                        CambiarEstrellaActualSegunRespuesta(true);
                        SituacionFinalizada();
                    }
                    else
                    {
                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta INCORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(false));
                        situacionesIncorrectas++;
                        CambiarEstrellaActualSegunRespuesta(false);
                        SituacionFinalizada();
                    }
                }
                else if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22)
                {
                    Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                    Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);

                    SeteoVolverASeteoNormal();
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                    SituacionFinalizada();
                }
                else
                {
                    Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                    Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);

                    SeteoVolverASeteoNormal();
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                    SituacionFinalizada();
                }
            }
        }


        /// <summary>
        /// Swaps the answer buttons for the input, and clears both the stored number and the field
        /// so that a value typed in an earlier situation is not graded.
        /// </summary>
        private void SeteoParaResponderNivel3Parte2()
        {
            imageMasDe.gameObject.SetActive(false);
            imageMenosDe.gameObject.SetActive(false);
            contendorInputRespuestaNivel3Parte2.SetActive(true);
            respuestaIngresadaNivel3Parte2 = 0;
            inputRespuestaNivel3PArte2.text = "";
        }
        /// <summary>
        /// Undoes SeteoParaResponderNivel3Parte2 before the result is shown, so the next situation
        /// starts with the answer buttons back.
        /// </summary>
        private void SeteoVolverASeteoNormal()
        {
            imageMasDe.gameObject.SetActive(true);
            imageMenosDe.gameObject.SetActive(true);
            contendorInputRespuestaNivel3Parte2.SetActive(false);
        }

        /// <summary>
        /// TryParse writes into the field directly and sets it to 0 for text it cannot read, such
        /// as an empty box or letters. The stored number therefore always matches the current text
        /// or is 0, and the Parse below yields the same value again.
        /// </summary>
        public void SetearRespuestaNivel3Parte2()
        {
            if (int.TryParse(inputRespuestaNivel3PArte2.text, out respuestaIngresadaNivel3Parte2)) 
            {
                respuestaIngresadaNivel3Parte2 = int.Parse(inputRespuestaNivel3PArte2.text);
                Debug.Log("LOGRÉ HACER EL PARSEO");
            }
        }

        /// <summary>
        /// Same copy-then-draw as the other levels, so situacionesNivel3 keeps all twenty entries
        /// between runs.
        /// </summary>
        private List<SituacionesNivel3> ElegirSituacionesNivel3(List<SituacionesNivel3> listaOriginalAUsar)
        {

            List<SituacionesNivel3> listaARetornar = new List<SituacionesNivel3>();
            List<SituacionesNivel3> listaParaSacarElementos = new List<SituacionesNivel3>();

            //Se copia la lista original para no afectarla al sacar elementos.
            foreach (var item in listaOriginalAUsar)
            {
                listaParaSacarElementos.Add(item);
            }

            AgregarElementoAleatorioALaListaSituaciones3(situacionesCompletadasMaximo, listaParaSacarElementos, listaARetornar);

            return listaARetornar;
        }

        /// <summary>
        /// Same recursive draw without repeats; five picks from twenty leave fifteen in the copy.
        /// </summary>
        private void AgregarElementoAleatorioALaListaSituaciones3(int contador, List<SituacionesNivel3> listaAUsar, List<SituacionesNivel3> listaARetornar)
        {
            if (contador > 0)
            {
                int indexAleatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[indexAleatorio]);
                listaAUsar.RemoveAt(indexAleatorio);
                contador--;
                AgregarElementoAleatorioALaListaSituaciones3(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion
    }
}
