/*
 * Runs a fruit-estimation minigame: a level of five rounds is chosen from the UI, each round
 * briefly reveals a fruit picture, and the player then judges how many fruits there were.
 * SetearNivelActual resets the shared counters, draws five random questions from that level's
 * twenty-entry table and builds round one. MostrarFruta plays the timed reveal that unlocks
 * answering, and ResponderSegunNivelActual scores the pick. Scoring raises the SituacionFinalizada
 * event, whose handler builds the next round or, after the fifth, shows the win or lose panel.
 * Level 3 adds a second step where a typed number must fall inside the correct interval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Linq;

namespace MAS1
{

    /// <summary>
    /// Keeps all game state in one component: the drawn question lists, the round counter, the
    /// score counters and three per-round flags that together gate scoring. Some scene objects are
    /// wired in the Inspector and others are looked up by exact name in Awake, so renaming those
    /// scene objects breaks the lookups. Public methods are the entry points for UI buttons and the
    /// input field; the private methods are reached only through them, the event or coroutines.
    /// </summary>
    public class SND_MAS1_GameController : MonoBehaviour
    {

        #region Parametros a sincronizar al gestor ---------------------------------------------------------------------------------------------------------------------------------- GestorManager
        /// <summary>
        /// Looked up by name in Awake, which overwrites any Inspector value. When the object
        /// exists, its GestorManagerController reports the platform string that decides AppPath.
        /// </summary>
        public GameObject ManagerGestor;
		private Animator animMono;
		private Animator animMono2;

		/// <summary>
		/// Base folder for the per-round pictures that CargarImagenGruposElementos loads. It starts
		/// as Application.dataPath, and '/Resources/Data' is appended when the platform is reported
		/// as MAC_OSX.
		/// </summary>
		string AppPath = "";
        #endregion Fin parametros a sincronizar al gestor --------------------------------------------------------------------------------------------------------------------------- GestorManager

        /// <summary>
        /// Runs before Start and before any UI call, so every lookup here has to succeed before a
        /// level is chosen. canvasFinJuego is a serialized field, so it must be assigned in the
        /// Inspector for the two panel lookups below to work.
        /// </summary>
        void Awake()
        {
            // The answer button is found by its scene name. ApagarBotonesJuego and
            // PrenderBotonesJuego show and hide it around each reveal.
            btnResponder = GameObject.Find("btn_ResponderSituacionActual");

            #region Parametros a sincronizar al gestor --------------------------------------------------------------------------------------------------------------------------------GestorManager
            ManagerGestor = GameObject.Find("ManagerGestor");
            AppPath = Application.dataPath;

            // Without a ManagerGestor object, or on any platform other than MAC_OSX, AppPath stays
            // at Application.dataPath.
            if (ManagerGestor)
            {
                string plataforma = ManagerGestor.GetComponent<GestorManagerController>().Plataforma;
                if (plataforma == "MAC_OSX")
                {
                    // On MAC_OSX the pictures are read below '/Resources/Data' inside the data
                    // path. The picture path is then
                    // '<dataPath>/Resources/Data/Resources/SND_MAS1/...', because
                    // CargarImagenGruposElementos appends its own '/Resources/SND_MAS1'.
                    AppPath = Application.dataPath + "/Resources/Data";
                }
            }
            #endregion Fin parametros a sincronizar al gestor -------------------------------------------------------------------------------------------------------------------GestorManager

            // The first monkey plays the 'mostrar' and 'esconder' triggers during each reveal. The
            // second monkey below only enters and leaves, and only on levels 1 and 2.
            animMono = GameObject.Find("mono_con_bocas_bocaController").GetComponent<Animator>();
            if (animMono == null)
            {
				Debug.LogError("Animator del mono NO encontrado");
            }
			animMono2 = GameObject.Find("mono_2").GetComponent<Animator>();
			if (animMono2 == null)
			{
				Debug.LogError("Animator del mono2 No Encontrado");
			}
			// Child order matters: child 0 is taken as the win panel and child 1 as the lose
			// panel. Reordering those children under the end canvas swaps which panel
			// NivelFinalizado hides.
			panelGanaste = canvasFinJuego.transform.GetChild(0).gameObject;
			panelPerdiste= canvasFinJuego.transform.GetChild(1).gameObject;

			// The hint canvas Animator is used only by MostrarPistaSegunNivel, which fires one
			// trigger per level.
			animCanvasPista = GameObject.Find("Canvas_Pista").GetComponent<Animator>();
        }
        /// <summary>
        /// Hides the end-of-level canvas at startup. ResetearNivelActual and MenuPrincipal hide it
        /// again whenever a level is set or the menu is shown.
        /// </summary>
        void Start()
        {
			canvasFinJuego.SetActive(false);
        }
        void Update()
        {
			Input.GetKeyDown(KeyCode.A);
        }

		#region Nivel1 Parametros generales para los nivel 1 y Nivel 2 ------------------------------------------------------------------------------------------ Nivel 1 y Nivel 2

		/// <summary>
		/// Raised when a round ends. ResponderSegunNivelActual raises it for levels 1 and 2, and
		/// the level 3 answer methods raise it themselves. Its only handler, SiguienteSituacion, is
		/// attached in OnEnable and removed in OnDisable.
		/// </summary>
		private event Situaciones SituacionFinalizada;
		private delegate void Situaciones();

		/// <summary>
		/// Total seconds each level keeps the fruit picture visible in MostarFrutas. The coroutine
		/// splits this into time-2 seconds plus a final 2 seconds, so a value below 2 would give a
		/// negative first wait. Level 3's 2 seconds leaves nothing for the first wait.
		/// </summary>
		const float tiempoQueDuraraLaFrutaMostradaNivel1 = 6f;
		const float tiempoQueDuraraLaFrutaMostradaNivel2 = 4f;
		const float tiempoQueDuraraLaFrutaMostradaNivel3 = 2f;

		private Image imagenDeFrutasMostradas;
        [SerializeField]
		private GameObject canvasFinJuego;
		private GameObject panelGanaste;
		private GameObject panelPerdiste;

		private GameObject btnResponder;
		[Range(1,10)]
		public int timeScaleValue = 1;
        [SerializeField]
		private Text txtNivelActual;

		public GameObject btnSigueinteNivel;
        [SerializeField]
		private GameObject canvasInicioJuego;

        [SerializeField]
        private Niveles nivelActual = Niveles.EnEsperaDeSetearNivel;
        /// <summary>
        /// Rounds per level. It is both the number of questions the Elegir methods draw and the
        /// limit SiguienteSituacion checks before ending the level.
        /// </summary>
        private const int situacionesCompletadasMaximo = 5;
        /// <summary>
        /// Score counters for the current level. They are cleared on reset and in MenuPrincipal.
        /// situacionesCorrectas also decides win or lose, and together with situacionesIncorrectas
        /// it gives the star index.
        /// </summary>
        private int situacionesCompletadas = 0;
        private int situacionesCorrectas = 0;
        private int situacionesIncorrectas = 0;
        /// <summary>
        /// The flags that gate every answer check. puedoResponder and imagenFueMostrada are set at
        /// the end of the reveal coroutine. fuePresionadaAlgunaDeLasRespuestas is set by the choice
        /// handler. SiguienteSituacion clears all three for the next round.
        /// </summary>
        private bool puedoResponder = false;
        private bool fuePresionadaAlgunaDeLasRespuestas = false;
        private bool heRespondidoLaSituacionActual = false;
        private bool situacionActualFinalizada = false;
        /// <summary>
        /// Each round allows two reveals. MostrarFruta refuses further calls once the remaining
        /// count reaches zero. The count is refilled for every new round, on level reset and in
        /// MenuPrincipal.
        /// </summary>
        private const int numeroDeVecesQueSePuedeMostrarLaImagenMaximos = 2;
        private int numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
        [SerializeField]
        private GameObject atentosGameObject;
        [SerializeField]
        private Button btn_ClickMono;
        [SerializeField]
        private int contadorSituacionActual = 1;
        /// <summary>
        /// Level states. Sistematizacion is reached only through SiguienteNivel after level 3.
        /// SetearNivel has no case for it, so it only logs an error.
        /// </summary>
        public enum Niveles {EnEsperaDeSetearNivel, Nivel1, Nivel2, Nivel3, Sistematizacion}

        public Sprite spriteEstrellaNeutra;
        public Sprite spriteEstrellaConseguida;
        public Sprite spriteEstrellaNoConseguida;
        /// <summary>
        /// One star image per round. CambiarEstrellaActualSegunRespuesta indexes it by the number
        /// of answers given so far, so it needs at least five entries for every round to be
        /// painted.
        /// </summary>
        public Image[] estrellasGFX;

        #endregion Nivel1 Parametros generales para los nivel 1 y nivel 2 ------------------------------------------------------------------------------------ Nivel 1 y Nivel 2


        // Todas las funciones generales ------------------------------------------------------------------------------------------------------------------- Todas las funciones del juego generales
        #region Todas las funciones generales -------------------------------------------------------------------------------------------------------------- Todas las funciones del juego generales

        #region Trabajar con los niveles ------------------------------------------------------------------------------------------------------------------------ Trabajar con los niveles

       
       


        void OnEnable(){
			// Subscribing on enable and unsubscribing on disable keeps one handler attached while
			// the component is active. Disabling and re-enabling therefore does not make
			// SiguienteSituacion run twice per round.
			SituacionFinalizada += SiguienteSituacion;
		}
		void OnDisable(){
			SituacionFinalizada -= SiguienteSituacion;
		}
        /// <summary>
        /// Método que sirve para inicializar el nivel actual  seteado [int]
        /// </summary>
        /// <param name="nivel"></param>
        public void SetearNivelActual(int nivel)
        {

			// Entry point for the level buttons. The label is written first and the counters are
			// cleared before the level is stored. SetearNivel then draws the questions and builds
			// round one; resetting after that setup would zero the counter the first round just
			// advanced. Example: nivel 2 shows 'Nivel 2' and casts to Niveles.Nivel2.
			txtNivelActual.text=	"Nivel "	+nivel;
			ResetearNivelActual();
            nivelActual = (Niveles)nivel;
            SetearNivel();
        }
        /// <summary>
        /// Método que sirve para reiniciar el nivel seteado
        /// /// </summary>
		public void ReiniciarNivelActual()
        {
			// Goes back through SetearNivelActual with the stored level. The five questions are
			// drawn again at random rather than replayed in the same order.
			SetearNivelActual((int)nivelActual);
        }
        /// <summary>
        /// Método que sirve para reiniciar todas las variables que forman un nivel
        /// </summary>
		public void ResetearNivelActual()
        {
           
			// Brings the level back to its starting state without choosing questions. Both result
			// panels are switched on while their parent canvas is hidden, because NivelFinalizado
			// later turns off only the panel that does not apply. Stars return to white with the
			// neutral sprite.
			ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            contadorSituacionActual = 0;

			panelPerdiste.SetActive(true);
			panelGanaste.SetActive(true);
			canvasFinJuego.SetActive(false);
            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;
            foreach(var i in estrellasGFX)
            {
                i.color = Color.white;
                i.overrideSprite = spriteEstrellaNeutra;
            }
		}
		/// <summary>
		/// Returns to the start screen. It clears the level choice and the same counters and reveal
		/// count as ResetearNivelActual, then shows the start canvas again. The stars keep their
		/// sprites until the next level reset.
		/// </summary>
		public void MenuPrincipal()
		{
			nivelActual= Niveles.EnEsperaDeSetearNivel;
			ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
			contadorSituacionActual = 0;

			panelPerdiste.SetActive(true);
			panelGanaste.SetActive(true);
			canvasFinJuego.SetActive(false);
			situacionesCorrectas = 0;
			situacionesIncorrectas = 0;
			situacionesCompletadas = 0;
			canvasInicioJuego.SetActive(true);
		}
        /// <summary>
        /// Método que sirve para mostrar el siguiente nivel e iniciarlo
        /// </summary>
        public void SiguienteNivel()
        {
			// Moves one step along the level order. From level 3 the state becomes
			// Sistematizacion, which SetearNivel reports as not found while still hiding the start
			// canvas. From any other state only an error is logged, and the current level is
			// restarted with fresh questions.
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


			// ReiniciarNivelActual calls SetearNivelActual, which resets a second time and writes
			// the new label. Example: leaving level 2 shows 'Nivel 3'.
			ResetearNivelActual();
			ReiniciarNivelActual();
        }
        /// <summary>
        /// Método que sirve para setear qué funciones utilizar según el nivel actual cargado
        /// </summary>
        private void SetearNivel()
        {
			// The next-level button is shown by default and hidden only for level 3, the last
			// level with a case here. Each Inicializar method draws five questions and builds
			// round one. ComenzarNivel runs after the switch in every case, including the error
			// cases.
			btnSigueinteNivel.SetActive(true);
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
				btnSigueinteNivel.SetActive(false);
				InicializarNivel3();
				break;
                default:
                    Debug.LogError("No SE hA PODIDO INICIALIZAR EL NIVEL, NIVEL NO ENCONTRADO");
                break;
            }
			ComenzarNivel();
        }

        /// <summary>
        /// Método que sirve para comenzar el nivel inicializado a través del SetearNivel()
        /// </summary>
        private void ComenzarNivel()
        {
			// Hiding the start canvas is the only step that exposes the game screen. It runs after
			// the round is built, so the first round's texts and pictures are already assigned.
			canvasInicioJuego.SetActive(false);
        }
        #endregion Trabajar con los niveles --------------------------------------------------------------------------------------------------------------- Trabajar con los niveles

        #region Trabajar con la situacion actual --------------------------------------------------------------------------------------------------- Trabajar con la situacion actual

        #region Generales de todos los niveles -------------------------------------------------------------------------------------- Generales de todos los niveles

        #endregion 

        /// <summary>
        /// Método que sirve para responder según el nivel seteado actual (Incompleto)
        /// </summary>

		public void ResponderSegunNivelActual()
        {
            // Handler for the answer button. Nothing happens until a reveal has finished and a
            // choice was made. For levels 1 and 2 the round ends right after scoring, so the next
            // round is built within this same call.
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                switch (nivelActual)
                {
                    case Niveles.EnEsperaDeSetearNivel:
                        Debug.Log("No se ha Seteado algún nivel");
                        break;
                    case Niveles.Nivel1:
                        Debug.Log("intento Responder");
                        Nivel1Responder();
                        Debug.Log("respondi");
                        break;
                    case Niveles.Nivel2:
                        Debug.Log("intento Responder");
                        Nivel2Responder();
                        Debug.Log("respondi");
                        break;
                    case Niveles.Nivel3:
                        Debug.Log("intento Responder");
                        Nivel3Responder();
                        Debug.Log("respondi");
                        break;
                    default:
                        Debug.LogError("No hay un nivel actual siendo Utilizado");
                        break;
                }
                // Level 3 is left out here because its methods raise the event themselves. A right
                // interval choice in part 1 must not end the round.
                if (nivelActual == Niveles.Nivel1 || nivelActual == Niveles.Nivel2)
                {
                    // Invoking the event runs SiguienteSituacion synchronously. It either builds
                    // the next round, which clears the gate flags so the same button does nothing
                    // until the next reveal, or it shows the end panel.
                    SituacionFinalizada();
                }
			}
        }
        /// <summary>
        /// Método que sirve para mostrar la imagen de las frutas según nivel.
        /// </summary>
        /// <param name="imagenFruta"></param>
        public void MostrarFruta(GameObject imagenFruta)
        {
			// At most two reveals per round: the remaining count is checked here and lowered after
			// the switch. Example: on a fresh round the count goes from 2 to 1 on the first call
			// and from 1 to 0 on the second, and a third call only logs. The count drops even when
			// no level is set and nothing is shown.
			if(numeroDeVecesQueSePuedeMostrarLaImagenRestantes>0)
			{
				
			switch (nivelActual)
            {
                case Niveles.EnEsperaDeSetearNivel:
                    Debug.LogError("NO HAY NIVEL SETEADO");
                    break;
                case Niveles.Nivel1:
					// Each level passes its own total visible time, 6, 4 or 2 seconds, into the
					// same coroutine. The levels differ only in that duration and in the second
					// monkey.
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
			RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante();
			}
			else
			{
				Debug.Log("No se puede volveer a mostar la imagen en esta situacion (numero de muestras agotadas)");
			}
        }
        /// <summary>
        /// Método que sirve para mostrar la imagen.
        /// </summary>
        /// <param name="imagenFruta"></param>
        private void MostartImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(true);
        }
        /// <summary>
        /// Método que sirve para esconder la imagen
        /// </summary>
        /// <param name="imagenFruta"></param>
        private void EsconderImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(false);
        }

		private void ResetearNumeroDeVecesQuePuedoMostrarLaImagen()
		{
			numeroDeVecesQueSePuedeMostrarLaImagenRestantes= numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
		}
		/// <summary>
		/// Lowers the remaining reveal count without going below zero. MostrarFruta checks for zero
		/// before calling it, so the else branch only logs when this public method is called from
		/// somewhere else at zero.
		/// </summary>
		public void RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante()
		{
			if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0)
			{
				numeroDeVecesQueSePuedeMostrarLaImagenRestantes--;
			}
			else
			{
				Debug.Log("NO QUEDAN INTENTOS RESTANTES PARA ESTA SITUACIÓN!");
			}
		}

		/// <summary>
		/// Hides the answer button and both choice buttons. The choice buttons are reached through
		/// their Image components. Every round setup and every reveal start call this, and
		/// PrenderBotonesJuego brings them back when a reveal ends.
		/// </summary>
		private void ApagarBotonesJuego()
		{
			btnResponder.SetActive(false);
			GameObject objBotonMasDe = imageMasDe.gameObject;
			GameObject objBotonMenosDe = imageMenosDe.gameObject;
			objBotonMasDe.SetActive(false);
			objBotonMenosDe.SetActive(false);
		}

		/// <summary>
		/// Shows the answer button and both choice buttons. It runs 0.3 s after the picture is
		/// hidden, once the gate flags have already been set for answering.
		/// </summary>
		private void PrenderBotonesJuego()
		{
			btnResponder.SetActive(true);
			GameObject objBotonMasDe = imageMasDe.gameObject;
			GameObject objBotonMenosDe = imageMenosDe.gameObject;
			objBotonMasDe.SetActive(true);
			objBotonMenosDe.SetActive(true);
		}



        /// <summary>
        /// Método que sirve para mostrar y esconder la imagen de las frutas
        /// </summary>
        /// <param name="imagenFruta"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private IEnumerator MostarFrutas(GameObject imagenFruta, float time)
        {
			
			// Timed reveal. It blocks the monkey button, clears old feedback and hides the answer
			// buttons, shows the 'atentos' object for 1 s, triggers 'mostrar' and waits 3 s, then
			// shows the picture. Example for level 1 (time 6): 1 + 3 + 4 + 2 + 0.3 = 10.3 s from
			// the call until the answer buttons return.
			BloquearDesbloquearInteractuarConMono(btn_ClickMono, false);
			ApagarResultado();
			ApagarBotonesJuego();
			atentosGameObject.SetActive(true);
			yield return new WaitForSeconds(1f);
			SetTriggerAnimatorMono("mostrar");
           yield return new WaitForSeconds(3f);
			
			// The second monkey enters and leaves only on levels 1 and 2. On level 3 its triggers
			// are skipped, while the waits stay the same.
			if(nivelActual != Niveles.Nivel3)
			{
				SetTriggerAnimatorMono2("entrar");
			}
			atentosGameObject.SetActive(false);
            MostartImagen(imagenFruta);
            // Together with the 2 s wait below, the picture stays visible for the level's total
            // time: 4 + 2 s on level 1, 2 + 2 s on level 2 and 0 + 2 s on level 3.
            yield return new WaitForSeconds(time-2f);

			if(nivelActual != Niveles.Nivel3)
			{
				SetTriggerAnimatorMono2("salir");
			}
				yield return new WaitForSeconds(2f);
			//---Esconder fruta---
            EsconderImagen(imagenFruta);
			// The first monkey's 'esconder' is fired at the moment the picture object is
			// deactivated, pairing with the 'mostrar' fired before the 3 s wait.
			SetTriggerAnimatorMono("esconder");

			// Answering opens only after the picture is hidden. ImagenFueMostrada and
			// puedoResponder satisfy two of the three checks in the Responder methods; the third
			// needs a choice press.
			BloquearDesbloquearInteractuarConMono(btn_ClickMono, true);
            ImagenFueMostrada();
            puedoResponder = true;
			
			//Cuando se termina la animacion se debe prender los botones respuesta
			yield return new WaitForSeconds(0.3f);
			PrenderBotonesJuego();
        }
        /// <summary>
        /// Se utiliza para setter los parametros del animator del mono en cada instancia
        /// </summary>
        /// <param name="triggerName"></param>
        /// 
		private void SetTriggerAnimatorMono(string triggerName)
		{
			// Passes the trigger name straight to the first monkey's Animator. The names used in
			// this class are 'mostrar' and 'esconder', and each has to exist as a trigger
			// parameter in that Animator's controller.
			animMono.SetTrigger(triggerName);
		}

		/// <summary>
		/// Accepts only 'entrar' and 'salir' and forwards them to the second monkey. Any other name
		/// is logged as an error and never reaches the Animator.
		/// </summary>
		private void SetTriggerAnimatorMono2(string triggerName){
			switch(triggerName){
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
		/// Toggles whether the monkey button reacts to clicks. The reveal coroutine blocks it for
		/// the whole reveal and unblocks it once the picture is hidden.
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
        /// Función que sirve para mostrar la situacion actual seteada.
        /// </summary>
		private void SiguienteSituacion()
        {
			// Handler for the end of a round. The counter was advanced when this round was built,
			// so after the fifth answer it equals 5 and the level ends. Trace: build round 0
			// (counter 1), answer, build round 1 (counter 2), and so on until round 4 is answered
			// with counter 5, which leads to NivelFinalizado.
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

				}
				
				// Per-round state is cleared after the next round is built. The player must press
				// the monkey for a new reveal and make a new choice before the next answer can be
				// scored.
				ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
                puedoResponder = false;
				imagenFueMostrada = false;
				fuePresionadaAlgunaDeLasRespuestas = false;
            }
            else
            {
                // The end panel replaces further rounds. The counter stays at 5, so any later
                // raise of the event lands here again until a level is set.
                NivelFinalizado();
                Debug.Log("NIVEL FINALIZADO, MOSTRAR PANEL FIN DE PANTALLA");
            }
        }

        private void CambiarEstrellaActualSegunRespuesta(bool respuestaCorrecta)
        {
            // Runs right after a score counter is increased, so the number of answers so far minus
            // one is the current round's star. Example: after the third answer, with 2 right and 1
            // wrong, star 2 changes. The Length check skips painting when there are fewer stars
            // than answers.
            int estrellaActual = situacionesCorrectas+situacionesIncorrectas-1;
            Debug.LogWarning("situacion: " + estrellaActual );
            if (estrellasGFX.Length > estrellaActual)
            {
                if (respuestaCorrecta)
                {
                    Debug.Log("IntentandoSetearEstrella");
                    estrellasGFX[estrellaActual].overrideSprite= spriteEstrellaConseguida;
                }
                else
                {
                    Debug.LogError("Estrella No Conseguida");
                    estrellasGFX[estrellaActual].overrideSprite = spriteEstrellaNoConseguida;
                }
            }
            else
            {
                Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
            }
        }

        #region Cosas visuales ------------------------------------------------------------------------------------------------------------- Cosas visuales

        #region ImagenesGruposFrutas
        private IEnumerator RutinaCargarImagenGruposElementos(string url)
        {

            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url))
            {
                yield return uwr.SendWebRequest();

                // On a network or HTTP error only the message is logged, and the Image keeps
                // whatever sprite it had from the previous round.
                if (uwr.isNetworkError || uwr.isHttpError)
                {
                    Debug.LogError(uwr.error);
                }
                else
                {
                    var texture = DownloadHandlerTexture.GetContent(uwr);
                    // The whole texture becomes the sprite, with its pivot at the bottom-left
                    // corner (0, 0). The target Image is looked up by name again on every load.
                    Sprite sp = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

                    Image image = GameObject.Find("Imagen_GruposDePlatanos_ElementosPlatanos").GetComponent<Image>();
                    image.overrideSprite = sp;

                }
            }
        }
        private void CargarImagenGruposElementos(int nivel, int indexSituacion)
        {
            string ruta = "file://" + AppPath + "/Resources/SND_MAS1";
            switch(nivel){
                case 1:
                    ruta = ruta+"/N1_S" + preguntasNivel1[indexSituacion].sitNumero;
                break;

                case 2:
                    ruta = ruta+"/N2_S" + preguntasNivel2[indexSituacion].sitNumero;
                break;

                case 3:
                    ruta = ruta+"/N3_S" + preguntasNivel3[indexSituacion].sitNumero;
            break;

                default:
                    Debug.LogError("ERROR AL SETEAR LA IMAGEN DE GRUPOS ELEMENTOS");
                break;
            }

            ruta = ruta + ".png";
            Debug.Log(ruta);
            StartCoroutine(RutinaCargarImagenGruposElementos(ruta));
        }
        [SerializeField]
        private Text txtElementosSueltos;
        [SerializeField]
        private Text txtGrupos;
        [SerializeField]
        private Text txtReferenteFrutas;

        /// <summary>
        /// Fills the round's picture and labels from the drawn question at indexSituacion, which
        /// runs 0 to 4. The first switch loads the grouped picture and writes the loose-item and
        /// group counts; level 1 reads cantidadDeGruposDeDiez, while levels 2 and 3 read
        /// cantidadDeGrupos.
        /// </summary>
        private void MostrarImagenesGruposDeFrutas(int indexSituacion)
        {
            switch (nivelActual){
                case Niveles.Nivel1:
                    CargarImagenGruposElementos(1, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel1[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel1[indexSituacion].cantidadDeGruposDeDiez;
                    break;
                case Niveles.Nivel2:
                    CargarImagenGruposElementos(2, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel2[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel2[indexSituacion].cantidadDeGrupos;
                    break;
                case Niveles.Nivel3:
                    CargarImagenGruposElementos(3, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel3[indexSituacion].cantidadDeElementosSueltos;
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel3[indexSituacion].cantidadDeGrupos;
                    break;
                case Niveles.EnEsperaDeSetearNivel:
                    break;
            }

            // The second switch maps the question's fruit to 0, 1 or 2 for CambiarSpriteReferente
            // and writes the reference label. Example: numeroReferente 10 with manzanas selects
            // the third apple sprite and shows '10 manzanas'.
            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    switch (preguntasNivel1[indexSituacion].frutas)
                    {
                        case SND_MAS1_SituacionesNivel1.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente+" plátanos";
                            break;
                        case SND_MAS1_SituacionesNivel1.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente + " manzanas";
                            break;
                        case SND_MAS1_SituacionesNivel1.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                case Niveles.Nivel2:
                    switch (preguntasNivel2[indexSituacion].frutas)
                    {
                        case SND_MAS1_SituacionesNivel2.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " plátanos";
                            break;
                        case SND_MAS1_SituacionesNivel2.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " manzanas";
                            break;
                        case SND_MAS1_SituacionesNivel2.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                case Niveles.Nivel3:
                    switch (preguntasNivel3[indexSituacion].frutas)
                    {
                        case SND_MAS1_SituacionesNivel3.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " plátanos";
                            break;
                        case SND_MAS1_SituacionesNivel3.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " manzanas";
                            break;
                        case SND_MAS1_SituacionesNivel3.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                default:
                    break;
            }

        }

        [SerializeField]
        private Image imagenReferente;
        /// <summary>
        /// 0: Platano
        /// 1: Manzana
        /// 2: Frutilla
        /// </summary>
        /// <param name="fruta"></param>
        /// <param name="indexReferente"></param>
        /// 
        private void CambiarSpriteReferente(int fruta, int indexReferente)
        {
            // Picks the reference sprite by fruit and reference count. Counts 2, 5 and 10 map to
            // slots 0, 1 and 2 of that fruit's sprite array, so each array needs three sprites in
            // that order. Any other count logs an error and leaves the previous sprite in place.
            // The level 1 table always uses 10; levels 2 and 3 use all three counts.
            switch (fruta)
            {
                case 0: //Platanos
                    switch (indexReferente)
                    {
                        case 2: //Sprite 2
                            imagenReferente.overrideSprite = sprPlatanos[0];
                            break;
                        case 5: //Sprite 5
                            imagenReferente.overrideSprite = sprPlatanos[1];
                            break;
                        case 10: //Sprite 10
                            imagenReferente.overrideSprite = sprPlatanos[2];
                            break;
                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;
                case 1: //Manzanas
                    switch (indexReferente)
                    {
                        case 2: //Sprite 2
                            imagenReferente.overrideSprite = sprManzanas[0];
                            break;
                        case 5: //Sprite 5
                            imagenReferente.overrideSprite = sprManzanas[1];
                            break;
                        case 10: //Sprite 10
                            imagenReferente.overrideSprite = sprManzanas[2];
                            break;
                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;
                case 2: //Frutillas
                    switch (indexReferente)
                    {
                        case 2: //Sprite 2
                            imagenReferente.overrideSprite = sprFrutillas[0];
                            break;
                        case 5: //Sprite 5
                            imagenReferente.overrideSprite = sprFrutillas[1];
                            break;
                        case 10: //Sprite 10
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
        /// Set by ImagenFueMostrada at the end of a reveal and cleared by SiguienteSituacion. With
        /// no initializer it starts false, so nothing can be scored before the first reveal.
        /// </summary>
        private bool imagenFueMostrada;
        private void ImagenFueMostrada()
        {
            imagenFueMostrada = true;
        }


        [Space]
        [SerializeField]
		private GameObject placeholderTextoNo;
        [SerializeField]
		private GameObject placeholderTextoYes;
        [SerializeField]
        private GameObject imagenCelebracionConfetti;
        [SerializeField]
        private GameObject imagenIntentaloDeNuevo;
        /// <summary>
        /// Función que sirve para mostrar el resultado obtenido al responder la situación seteada.
        /// </summary>
        /// <param name="respuestaCorrecta"></param>
        private void MostrarResultado(bool respuestaCorrecta)
        {
            // Shows feedback for one answer: the 'yes' text and confetti when it is right, the
            // try-again image otherwise. Switching these off is left to ApagarResultado, which
            // runs 2.5 s later and at the start of each reveal.
            if (respuestaCorrecta)
            {
                placeholderTextoYes.SetActive(true);
                imagenCelebracionConfetti.SetActive(true);

            }
            else
            {
                imagenIntentaloDeNuevo.SetActive(true);
            }
        }
        /// <summary>
        /// Switches off all four feedback objects. It is called by MostrarGFXResultadoRespuesta
        /// after its delay and at the start of every reveal, so old feedback never stays over a new
        /// picture.
        /// </summary>
        private void ApagarResultado()
        {
            placeholderTextoYes.SetActive(false);
            placeholderTextoNo.SetActive(false);
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
        }
        /// <summary>
        /// Método que sirve para mostrar el fin del nivel actual seteado
        /// </summary>
		private void NivelFinalizado()
        {
			// Shows the end canvas and turns off the panel that does not apply; both were switched
			// on by the last reset. Three or more right answers out of five win. Example: 3 right
			// and 2 wrong hides the lose panel, while 2 right and 3 wrong hides the win panel.
			canvasFinJuego.SetActive(true);
			if (situacionesCorrectas >= 3)
			{
				panelPerdiste.SetActive(false);
			}
			else
			{
				panelGanaste.SetActive(false);
			}
			// The answer buttons are hidden again, so nothing on the game screen can be answered
			// while the end canvas is up.
			ApagarBotonesJuego();
        }
        #endregion

        #region Cosas Cuando termina la situacion  ---------------------------------------------------------------------------------------------------------- Cosas Cuando termina la situacion 


        /// <summary>
        /// Animator on the 'Canvas_Pista' object, found in Awake. It receives one hint trigger per
        /// level from MostrarPistaSegunNivel.
        /// </summary>
        private Animator animCanvasPista;
        /// <summary>
        /// Función que sirve para mostrar una pista.
        /// Esta función detecta en que nivel seteado se encuentra.
        /// </summary>
        public void MostrarPistaSegunNivel()
        {
            // Fires the hint trigger named after the current level, for example
            // 'mostrarPistaNivel2' on level 2. With no playable level set only an error is logged.
            // Each trigger name has to exist in the hint canvas controller.
            switch (nivelActual)
            {
                case Niveles.Nivel1:
                    animCanvasPista.SetTrigger("mostrarPistaNivel1");
                    break;

                case Niveles.Nivel2:
                    animCanvasPista.SetTrigger("mostrarPistaNivel2");
                    break;
				case Niveles.Nivel3:
					animCanvasPista.SetTrigger("mostrarPistaNivel3");
					Debug.Log("Mostrando pista nivel 3");
					break;
				default:
					Debug.LogError("ERROR AL MOSTRAR LA PISTA SEGUN NIVEL");
					break;
            }
        }

		/// <summary>
		/// Shows the result feedback for 2.5 seconds and then clears it. Because it runs as a
		/// coroutine, scoring and the next round's setup carry on in the same frame while the
		/// feedback stays up. Both branches run the same steps with the flag passed through.
		/// </summary>
		private IEnumerator MostrarGFXResultadoRespuesta(bool respuestaFueCorrecta)
		{
			if(respuestaFueCorrecta)
			{
				MostrarResultado(respuestaFueCorrecta);
				yield return new WaitForSeconds(2.5f);
				ApagarResultado();
			}
			else
			{
				MostrarResultado(respuestaFueCorrecta);
				yield return new WaitForSeconds(2.5f);
				ApagarResultado();
			}
		}
        #endregion
        #endregion
        #endregion Todas las funciones generales ----------------------------------------------------------------------------------------------------- Todas las funciones del juego generales

        #region Todas las funciones por nivel -------------------------------------------------------------------------------------------------------------------------- Todas las funciones por nivel


        #region NIVEL 1 ---------------------------------------------------------------------------------------------------------------------------------------------------------- NIVEL 1


        /// <summary>
        /// Draws the level's five questions before building round one, because
        /// GenerarSituacionNivel1 reads preguntasNivel1 by the round counter. ResetearNivelActual
        /// has set that counter to 0, so round one uses the first drawn question.
        /// </summary>
        private void InicializarNivel1()
        {
            Debug.Log("INIT NIVEL 1");
            InitSituacionesNivel1();
            GenerarSituacionNivel1();
        }

        private void InitSituacionesNivel1()
        {
            preguntasNivel1 = ElegirSituacionesNivel1(situacionesNivel1);
        }


		/// <summary>
		/// These two labels hold the interval choices on levels 2 and 3. Level 1 writes its
		/// threshold choices to txtMasDe and txtMenosDe instead.
		/// </summary>
		[Header("Textos Botones Nivel 2 y Nivel 3")]
        [SerializeField]
        private Text txtEntreAYB;
        [SerializeField]
        private Text txtEntreCYD;
        /// <summary>
        /// funcion que sirve para generar las situacion actual a responder.
        /// </summary>
		private void GenerarSituacionNivel1()
        {
			// Maps counter values 0 to 4 to drawn questions 0 to 4, then raises the counter so it
			// points at the next round. A value outside 0 to 4 only logs, but the counter is still
			// raised.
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
            Debug.Log("CONTADORR: " + contadorSituacionActual);
			++contadorSituacionActual;
        }


        /// <summary>
        /// Choice buttons shared by every level. Each round setup resets their Image to
        /// spriteBtnNoElegido and their scale, and their first child's scale, to 1.
        /// </summary>
        [Header("Botones Respuesta")]
        [SerializeField]
        private Image imageMasDe;
        [SerializeField]
        private Image imageMenosDe;
        [SerializeField]
        private Sprite spriteBtnNoElegido;

        [Space]
        [SerializeField]
        private Text txtMasDe;
        [SerializeField]
        private Text txtMenosDe;

        /// <summary>
        /// The five questions drawn for the current run of level 1, in play order. The list is
        /// replaced each time level 1 is set.
        /// </summary>
        private List<SND_MAS1_SituacionesNivel1> preguntasNivel1 = new List<SND_MAS1_SituacionesNivel1>();

        /// <summary>
        /// Reference sprites per fruit. CambiarSpriteReferente uses slots 0, 1 and 2 for reference
        /// counts 2, 5 and 10.
        /// </summary>
        [Header("Imágenes Referente")]
        [SerializeField]
        private Sprite[] sprPlatanos;
        [SerializeField]
        private Sprite[] sprManzanas;
        [SerializeField]
        private Sprite[] sprFrutillas;

        [Space]
        [SerializeField]
        private Sprite platanos10;
        [SerializeField]
        private Sprite manzanas10;
        [SerializeField]
        private Sprite frutillas10;
		/// <summary>
		/// Prepares a level 1 round. Example: a threshold of 30 gives 'Más de 30 frutas' and 'Menos
		/// de 30 frutas'.
		/// </summary>
		private void SetearSituacionNivel1(int indexSituacion)
        {
            // The buttons stay hidden until a reveal ends, so a round cannot be answered before
            // its picture has been seen.
            ApagarBotonesJuego();
            txtMasDe.text = "Más de " + preguntasNivel1[indexSituacion].alternativaRespuesta +" frutas";
            txtMenosDe.text = "Menos de " + preguntasNivel1[indexSituacion].alternativaRespuesta + " frutas";
            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            // The choice buttons and their first child go back to scale 1, undoing any scaling
            // from the previous round's selection.
            RectTransform rtMasDe = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform rtMenosDe = imageMenosDe.gameObject.GetComponent<RectTransform>();

            rtMasDe.localScale = new Vector2(1, 1);
            rtMenosDe.localScale = new Vector2(1, 1);

            RectTransform rtMasDeSelect = rtMasDe.transform.GetChild(0).GetComponent <RectTransform>();
            RectTransform rtMenosDeSelect = rtMenosDe.transform.GetChild(0).GetComponent<RectTransform>();

            rtMasDeSelect.localScale = new Vector2(1, 1);
            rtMenosDeSelect.localScale = new Vector2(1, 1);

            // Loads the round's grouped picture, counts and reference sprite. The sprite arrives
            // later through the file-load coroutine.
            MostrarImagenesGruposDeFrutas(indexSituacion);


        }
        /// <summary>
        /// The last choice picked. On level 1 true means the 'más de' button; levels 2 and 3
        /// compare it with alternativaCorrectaEsLaUno, so there true stands for the first interval.
        /// In this class only Nivel1SetearRespuesta writes it, and it is not cleared between
        /// rounds.
        /// </summary>
        [Space]
        private bool masDeRespuesta = true;

        /// <summary>
        /// Handler for the choice buttons. It always stores the choice. If answering is not yet
        /// allowed, it sets puedoResponder and marks a press, but imagenFueMostrada still blocks
        /// scoring until a reveal ends. Once answering is allowed, the press is marked only when a
        /// reveal has finished.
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

            // A second press before answering overwrites the first, so only the last choice is
            // scored.
            masDeRespuesta = masDe;

        }

        /// <summary>
        /// Scores the current level 1 round by comparing the picked side with
        /// respuestaCorrectaMasDeAlternativaRespuesta, a stored flag rather than a value computed
        /// from the counts. Example: table entry 1 is marked 'más de' for threshold 20, so that
        /// pick is a hit. The score counter moves before the star is painted, since the star index
        /// depends on it.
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
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                }
                else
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
		/// Copies the source table so that removing drawn entries does not shrink
		/// situacionesNivel1. It then draws situacionesCompletadasMaximo distinct questions, so the
		/// source needs at least that many entries.
		/// </summary>
		private List<SND_MAS1_SituacionesNivel1> ElegirSituacionesNivel1(List<SND_MAS1_SituacionesNivel1> listaOriginalAUsar)
        {
            List<SND_MAS1_SituacionesNivel1> listaARetornar = new List<SND_MAS1_SituacionesNivel1>();
            List<SND_MAS1_SituacionesNivel1> listaAuxiliarParaOrigen = new List<SND_MAS1_SituacionesNivel1>();
            foreach (SND_MAS1_SituacionesNivel1 preguntaNivel1 in listaOriginalAUsar)
            {
                listaAuxiliarParaOrigen.Add(preguntaNivel1);
            }


            AgregarElementoAleatorioALaLista(situacionesCompletadasMaximo, listaAuxiliarParaOrigen, listaARetornar);

            return listaARetornar;
        }
		/// <summary>
		/// Draws without replacement by recursion. Each call picks a random index in [0, Count),
		/// because Unity's integer Range excludes its maximum, moves that entry to the result and
		/// recurses with one less to draw. Example: from 20 entries it picks among 20, then 19,
		/// down to 16, ending with 5 distinct questions in random order.
		/// </summary>
		private void AgregarElementoAleatorioALaLista(int contador, List<SND_MAS1_SituacionesNivel1> listaAUsar, List<SND_MAS1_SituacionesNivel1> listaARetornar)
        {
            if (contador > 0)
            {
                int indexListaAUsar = UnityEngine.Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[indexListaAUsar]);
                listaAUsar.RemoveAt(indexListaAUsar);
                contador--;
                AgregarElementoAleatorioALaLista(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion ----------------------------------------------------------------------------------------------------------------- Funciones Generales dentro del nivel 1


        #region Nivel2 ------------------------------------------------------------------------------------------------------------------------------------------------------ Nivel2
        /// <summary>
        /// Level 2 follows the same order as level 1: draw the questions first, then build round
        /// one from counter 0.
        /// </summary>
        private void InicializarNivel2()
        {
            InitSituacionesNivel2();
            GenerarSituacionNivel2();
        }

		/// <summary>
		/// Same counter handling as GenerarSituacionNivel1, over level 2's drawn list.
		/// </summary>
		private void GenerarSituacionNivel2()
		{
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
			++contadorSituacionActual;
		}
		/// <summary>
		/// Level 2 round setup, like level 1's, except the choice labels show two intervals through
		/// txtEntreAYB and txtEntreCYD. Example: 'Entre 1 y 5' and 'Entre 5 y 10'.
		/// </summary>
		private void SetearSituacionNivel2(int indexSituacion)
		{
            ApagarBotonesJuego();
            txtEntreAYB.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta11 + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta12;
            txtEntreCYD.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta21 + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta22;
            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            RectTransform rtMasDe = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform rtMenosDe = imageMenosDe.gameObject.GetComponent<RectTransform>();

            rtMasDe.localScale = new Vector2(1, 1);
            rtMenosDe.localScale = new Vector2(1, 1);

            RectTransform rtMasDeSelect = rtMasDe.transform.GetChild(0).GetComponent<RectTransform>();
            RectTransform rtMenosDeSelect = rtMenosDe.transform.GetChild(0).GetComponent<RectTransform>();

            rtMasDeSelect.localScale = new Vector2(1, 1);
            rtMenosDeSelect.localScale = new Vector2(1, 1);

            Debug.Log(preguntasNivel2[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }
        private List<SND_MAS1_SituacionesNivel2> preguntasNivel2 = new List<SND_MAS1_SituacionesNivel2>();

        /// <summary>
        /// Draws five level 2 questions and logs, for each, whether the first alternative is the
        /// right one.
        /// </summary>
        private void InitSituacionesNivel2() {
			preguntasNivel2 = ElegirSituacionesNivel2(situacionesNivel2);

            foreach(var pregunta in preguntasNivel2)
            {
                Debug.Log(pregunta.alternativaCorrectaEsLaUno);
            }
		}
        /// <summary>
        /// Scores a level 2 round: the pick is right when masDeRespuesta equals
        /// alternativaCorrectaEsLaUno. Example: table entry 9 (15–20 or 20–25, first marked right)
        /// is a hit only when masDeRespuesta is true. Counters move before the star index is
        /// computed.
        /// </summary>
        private void Nivel2Responder()
        {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                if(preguntasNivel2[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                {
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                }
                else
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
        /// Same copy-then-draw as level 1, over the level 2 table.
        /// </summary>
        private List<SND_MAS1_SituacionesNivel2> ElegirSituacionesNivel2(List<SND_MAS1_SituacionesNivel2> listaOriginalAUsar)
        {
            List<SND_MAS1_SituacionesNivel2> listaARetornar = new List<SND_MAS1_SituacionesNivel2>();
            List<SND_MAS1_SituacionesNivel2> listaAuxiliarParaOrigen = new List<SND_MAS1_SituacionesNivel2>();
            foreach (SND_MAS1_SituacionesNivel2 preguntaNivel2 in listaOriginalAUsar)
            {
                listaAuxiliarParaOrigen.Add(preguntaNivel2);
            }


            AgregarElementoAleatorioALaListaSituaciones2(situacionesCompletadasMaximo, listaAuxiliarParaOrigen, listaARetornar);

            return listaARetornar;

        }
		/// <summary>
		/// Same recursive draw without replacement as AgregarElementoAleatorioALaLista, typed for
		/// level 2 entries.
		/// </summary>
		private void AgregarElementoAleatorioALaListaSituaciones2(int contador, List<SND_MAS1_SituacionesNivel2> listaAUsar, List<SND_MAS1_SituacionesNivel2> listaARetornar)
		{
			if (contador > 0)
			{
				int indexListaAUsar = UnityEngine.Random.Range(0, listaAUsar.Count);
				listaARetornar.Add(listaAUsar[indexListaAUsar]);
				listaAUsar.RemoveAt(indexListaAUsar);
				contador--;
				AgregarElementoAleatorioALaListaSituaciones2(contador, listaAUsar, listaARetornar);
			}
		}
        #endregion
        #region Nivel3 ------------------------------------------------------------------------------------------------------------------------------------------------------ Nivel3
        /// <summary>
        /// Level 3 uses the same draw-then-build order as the other levels.
        /// </summary>
        private void InicializarNivel3()
        {
            InitSituacionesNivel3();
            GenerarSituacionNivel3();
        }
		/// <summary>
		/// Same counter handling as the other levels, over level 3's drawn list.
		/// </summary>
		private void GenerarSituacionNivel3()
		{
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
			++contadorSituacionActual;
		}
        /// <summary>
        /// Which of level 3's two steps the answer button judges: true for the interval choice,
        /// false for the typed number.
        /// </summary>
        [SerializeField]
        private bool respondiendoParte1 = true;
		/// <summary>
		/// Like the level 2 setup, but it also puts the round back on its first part, so a round
		/// left in part 2 does not carry over into the next one.
		/// </summary>
		private void SetearSituacionNivel3(int indexSituacion)
        {
            ApagarBotonesJuego();
            respondiendoParte1 = true;
            txtEntreAYB.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta11 + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta12;
            txtEntreCYD.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta21 + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta22;
            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            RectTransform rtMasDe = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform rtMenosDe = imageMenosDe.gameObject.GetComponent<RectTransform>();

            rtMasDe.localScale = new Vector2(1, 1);
            rtMenosDe.localScale = new Vector2(1, 1);

            RectTransform rtMasDeSelect = rtMasDe.transform.GetChild(0).GetComponent<RectTransform>();
            RectTransform rtMenosDeSelect = rtMenosDe.transform.GetChild(0).GetComponent<RectTransform>();

            rtMasDeSelect.localScale = new Vector2(1, 1);
            rtMenosDeSelect.localScale = new Vector2(1, 1);

            Debug.Log(preguntasNivel3[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        private List<SND_MAS1_SituacionesNivel3> preguntasNivel3 = new List<SND_MAS1_SituacionesNivel3>();

		/// <summary>
		/// Draws five level 3 questions from the twenty-entry table with the same copy-then-draw as
		/// the other levels.
		/// </summary>
		private void InitSituacionesNivel3()
        {
            preguntasNivel3 = ElegirSituacionesNivel3(situacionesNivel3);

        }
		/// <summary>
		/// Método que setea el comportamiento de la respuesta del nivel 3.
		/// se utiliza en el boton de responder.
		/// </summary>
		private void Nivel3Responder()
        {
            // Routes the answer button by part. The gate flags stay set after part 1, so the next
            // press of the answer button goes straight to part 2's check.
            if (respondiendoParte1)
            {
                Nivel3ResponderParte1();
            }
            else
            {
                Nivel3ResponderParte2();
            }
        }

        /// <summary>
        /// Part 1 checks the interval choice the same way level 2 does. A right choice neither
        /// scores nor ends the round; it swaps the choice buttons for the number input. A wrong
        /// choice scores a miss, paints the star and raises SituacionFinalizada, so the next round
        /// is built at once.
        /// </summary>
        private void Nivel3ResponderParte1()
        {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                {
                    // The part switch comes before the input setup, so the next answer press is
                    // judged by Nivel3ResponderParte2.
                    respondiendoParte1 = false;
                    SeteoParaResponderNivel3Parte2();

                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);
                }
                else
                {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    // The answer is counted before the round ends, as on levels 1 and 2, so the
                    // fifth round's answer is judged by NivelFinalizado.
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                    SituacionFinalizada();
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 3");
        }

        /// <summary>
        /// Part 2 judges the typed number against the bounds of the right interval, with both ends
        /// included. Every outcome restores the choice buttons, scores, paints the star and ends
        /// the round. respuestaIngresadaNivel3Parte2 holds 0 until the input handler has stored a
        /// number.
        /// </summary>
        private void Nivel3ResponderParte2()
        {
            Debug.Log("Valor intervalo parte 3: " + respuestaIngresadaNivel3Parte2);
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas)
            {
                // When the first alternative is right, the accepted range is
                // alternativaRespuesta11 to alternativaRespuesta12. Example: table entry 18 (20–30
                // marked right) scores 25 as a hit and 31 as a miss.
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == true)
                {
                    if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12)
                    {
                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                        Debug.Log("Intervalo "+ preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " y "+ preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta CORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(true));
                        situacionesCorrectas++;
                        CambiarEstrellaActualSegunRespuesta(true);
                        // The event is raised only after the score and star are updated, so if
                        // this was the fifth round NivelFinalizado sees the final count.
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
                else
                {
                    // Otherwise the range is alternativaRespuesta21 to alternativaRespuesta22.
                    // Example: table entry 20 (15–25 or 25–35, second marked right) accepts both
                    // 25 and 35 and rejects 24.
                    if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22)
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
        }

        [Header("Parte 2 Nivel 3")]
        [SerializeField]
        private GameObject contendorInputRespuestaNivel3Parte2;
        [SerializeField]
        private InputField inputRespuestaNivel3PArte2;

        /// <summary>
        /// Last number parsed from the input field. SeteoParaResponderNivel3Parte2 sets it to 0
        /// before each part 2.
        /// </summary>
        [SerializeField]
        private int respuestaIngresadaNivel3Parte2 = 0;
        /// <summary>
        /// Enters part 2. It hides both choice buttons, shows the input container and clears both
        /// the stored number and the field text, so a number from an earlier round is not reused.
        /// The answer button stays visible.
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
        /// Leaves part 2 by restoring the choice buttons and hiding the input container. It runs on
        /// every part 2 outcome, just before scoring.
        /// </summary>
        private void SeteoVolverASeteoNormal()
        {
            imageMasDe.gameObject.SetActive(true);
            imageMenosDe.gameObject.SetActive(true);
            contendorInputRespuestaNivel3Parte2.SetActive(false);
        }


        /// <summary>
        /// Handler for the input field. int.TryParse writes the parsed value into
        /// respuestaIngresadaNivel3Parte2 and sets it to 0 when the text is not a whole number, so
        /// non-numeric input is judged as 0. Example: '27' stores 27, while '2a' stores 0.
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
        /// Same copy-then-draw as the other levels, over the level 3 table.
        /// </summary>
        private List<SND_MAS1_SituacionesNivel3> ElegirSituacionesNivel3(List<SND_MAS1_SituacionesNivel3> listaOriginalAUsar)
        {
            List<SND_MAS1_SituacionesNivel3> listaARetornar = new List<SND_MAS1_SituacionesNivel3>();
            List<SND_MAS1_SituacionesNivel3> listaAuxiliarParaOrigen = new List<SND_MAS1_SituacionesNivel3>();
            foreach (SND_MAS1_SituacionesNivel3 preguntaNivel3 in listaOriginalAUsar)
            {
                listaAuxiliarParaOrigen.Add(preguntaNivel3);
            }


            AgregarElementoAleatorioALaListaSituaciones3(situacionesCompletadasMaximo, listaAuxiliarParaOrigen, listaARetornar);

            return listaARetornar;

        }
		/// <summary>
		/// Same recursive draw without replacement, typed for level 3 entries.
		/// </summary>
		private void AgregarElementoAleatorioALaListaSituaciones3(int contador, List<SND_MAS1_SituacionesNivel3> listaAUsar, List<SND_MAS1_SituacionesNivel3> listaARetornar)
		{
			if (contador > 0)
			{
				int indexListaAUsar = UnityEngine.Random.Range(0, listaAUsar.Count);
				listaARetornar.Add(listaAUsar[indexListaAUsar]);
				listaAUsar.RemoveAt(indexListaAUsar);
				contador--;
				AgregarElementoAleatorioALaListaSituaciones3(contador, listaAUsar, listaARetornar);
			}
		}

		#endregion



        #region Funciones que pertenecen al administrador de preguntas hasta antes de la uap -------------------------------------------- Funciones que pertenecen al administrador de preguntas hasta antes de la uap


		//Grupos de 10
		private List<SND_MAS1_SituacionesNivel1> situacionesNivel1 = new List<SND_MAS1_SituacionesNivel1> {
            new SND_MAS1_SituacionesNivel1(){
                // Level 1 source table of twenty questions, five of which are drawn per run.
                // sitNumero names the picture file N1_S<sitNumero>.png, numeroReferente is 10 in
                // every entry, and alternativaRespuesta is the threshold shown on both buttons.
                // The right side is stored in respuestaCorrectaMasDeAlternativaRespuesta. Example:
                // entry 1 shows 2 groups and 2 loose items, with threshold 20 and 'más de' marked
                // right.
                sitNumero = 1,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 2,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 3,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 4,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 5,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 6,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 9,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 7,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 10,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 8,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 9,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 10,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 11,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 12,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 13,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 14,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            },
			new SND_MAS1_SituacionesNivel1(){
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            },
            new SND_MAS1_SituacionesNivel1(){
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            }
        };

		/// <summary>
		/// Level 2 source table of twenty questions. Each offers two adjacent intervals that share
		/// a bound, such as 1–5 and 5–10, and alternativaCorrectaEsLaUno marks which one is right.
		/// numeroReferente is 2, 5 or 10 and selects the reference sprite. Example: entry 8 shows 4
		/// groups and 1 loose item, with the second interval, 20–25, marked right.
		/// </summary>
		private List<SND_MAS1_SituacionesNivel2> situacionesNivel2 = new List<SND_MAS1_SituacionesNivel2> {
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 1,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 2,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 3,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 4,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 5,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 6,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 7,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 8,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 9,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 10,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 11,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 10,
                alternativaRespuesta12 = 15,
                alternativaRespuesta21 = 15,
                alternativaRespuesta22 = 20,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 12,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 5,
                alternativaRespuesta12 = 10,
                alternativaRespuesta21 = 10,
                alternativaRespuesta22 = 15,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 13,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 14,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 30,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 8,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 9,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = true
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false
            },
            new SND_MAS1_SituacionesNivel2(){
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta11 = 40,
                alternativaRespuesta12 = 45,
                alternativaRespuesta21 = 45,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false
            }
        };

		/// <summary>
		/// Level 3 source table, laid out like level 2 but with wider intervals such as 15–25 and
		/// 25–35. The same bounds give the accepted range for the typed number in part 2, with both
		/// ends included, so a shared bound such as 25 is accepted whichever interval is marked
		/// right.
		/// </summary>
		private List<SND_MAS1_SituacionesNivel3> situacionesNivel3 = new List<SND_MAS1_SituacionesNivel3> {
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 1,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 2,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 3,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 4,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 5,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 6,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 7,
                numeroReferente = 2,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 8,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 6,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 9,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 8,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 10,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 8,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 11,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 6,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 12,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 5,
                alternativaRespuesta12 = 15,
                alternativaRespuesta21 = 15,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 13,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 5,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 30,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 14,
                numeroReferente = 5,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 7,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 45,
                alternativaRespuesta21 = 45,
                alternativaRespuesta22 = 55,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 8,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
            new SND_MAS1_SituacionesNivel3(){
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SND_MAS1_SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5,
            },
        };
        #endregion

        #endregion Todas las funciones por nivel ------------------------------------------------------------------------------------------------------------------- Todas las funciones por nivel


    }
}
