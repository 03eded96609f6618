// Jobs M1a-M1e: the SND MAS1 activity (monkey, counting fruit).
using System.Collections;
using System.Linq;
using MAS1;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a scene through Host with a setup callback, moves time forward with Host.Run,
/// Host.Frame or Host.RunUntil, and then checks the state it can observe.
/// </summary>
public class SndMas1Tests : Escena
{
    /// <summary>
    /// Counts how often its object is enabled. M1e uses it to count how many times the two echo
    /// sound objects are switched on.
    /// </summary>
    public class ContadorActivaciones : MonoBehaviour
    {
        /// <summary>
        /// Counts only enables. Disabling the object does not lower it.
        /// </summary>
        public int veces;
        void OnEnable() => veces++;
    }

    [Fact]
    public void M1a_carga_la_escena_1_despues_de_un_segundo_y_conserva_el_panel()
    {
        // Both scene names are registered before the start, so the loading scene and the menu it
        // switches to are both known to Host.
        Host.BuildScenes.AddRange(new[] { "SND_MAS1_Carga", "SND_MAS1_Menu" });
        // Declared outside the setup callback so the assertion after the scene change can still
        // reach the panel.
        GameObject panel = null;
        Host.StartScene("SND_MAS1_Carga", () =>
        {
            var carga = Con<SND_MAS1_LoadScene>("LoadScene");
            panel = new GameObject("PanelCarga");
            // The new panel goes into the loader's panelCarga field. The test then checks that
            // this same object outlives the switch.
            Poner(carga, "panelCarga", panel);
        });
        // The two runs bracket the one-second delay. At 0.9 s in total the loading scene is still
        // active, and at 1.1 s the menu is active.
        Host.Run(0.9f);
        Assert.Equal("SND_MAS1_Carga", Host.ActiveScene);
        Host.Run(0.2f);
        Assert.Equal("SND_MAS1_Menu", Host.ActiveScene);
        // UnityEngine.Object converts to false once destroyed, so this asserts that the panel
        // survived the scene load.
        Assert.True(panel);
    }

    [Fact]
    public void M1b_el_mono_escribe_palabra_a_palabra_y_cierra_en_el_quinto_paso()
    {
        Text texto = null;
        GameObject canvas = null;
        SND_MAS1_EscribirTextoAnimacion dialogo = null;
        SND_MAS1_MonoHablandoManager mono = null;
        // The named objects make up the scene that the menu, dialogue and monkey components run
        // in. The test keeps canvas so it can check when the context animation opens and closes.
        Host.StartScene("SND_MAS1_Menu", () =>
        {
            texto = Con<Text>("txt_dialogoMono");
            Con<Animator>("mono_parlante_animaciones");
            canvas = new GameObject("Canvas_Animacion_Contexto");
            foreach (string n in new[] { "Image_tarro_1", "Image_tarro_2", "btn_siguienteParteAnimacionContexto", "btn_siguienteParteAnimSistematizacion" })
                new GameObject(n);
            Con<Text>("txt_dialogoMono_bolitas");
            var menu = Con<SND_MAS1_ControllerMainMenu>("Menu");
            Cablear(menu);
            dialogo = menu.gameObject.AddComponent<SND_MAS1_EscribirTextoAnimacion>();
            mono = Con<SND_MAS1_MonoHablandoManager>("MonoHablando");
            mono.gameObject.AddComponent<AudioSource>();
            Cablear(mono, 2);
        });
        // The text grows one word at a time. At 3.55 s only "¡Hola" shows, and 0.35 s later (3.9 s
        // in total) it reads "¡Hola amigas".
        Host.Run(3.55f);
        Assert.Equal("¡Hola", texto.text);
        Host.Run(0.35f);
        Assert.Equal("¡Hola amigas", texto.text);
        // Three calls take the context animation through steps 2 to 4. After 0.1 s the text is
        // "Acompáñame" and the canvas is still open.
        for (int paso = 2; paso <= 4; paso++) dialogo.ActivarAnimacionContexto();
        Host.Run(0.1f);
        Assert.Equal("Acompáñame", texto.text);
        Assert.True(canvas.activeSelf);
        // The fifth step closes the canvas at once, with no time run between the call and the
        // assertion.
        dialogo.ActivarAnimacionContexto();
        Assert.False(canvas.activeSelf);

        // Setting up the systematization animation reopens the same canvas. Within 0.45 s the text
        // begins with "¿Cómo".
        dialogo.SetearAnimacionSistematizacion();
        Host.Run(0.45f);
        Assert.True(canvas.activeSelf);
        Assert.StartsWith("¿Cómo", texto.text);

        mono.PlayClipAudipUno();
        var fuente = mono.GetComponent<AudioSource>();
        // The clip must be the very same object as element 0 of clipsParaUsar, not just an equal
        // one, and it must be playing.
        Assert.Same(((AudioClip[])Campo(mono, "clipsParaUsar"))[0], fuente.clip);
        Assert.True(fuente.isPlaying);
    }

    [Fact]
    public void M1c_instrucciones_se_muestran_y_se_esconden()
    {
        SND_MAS1_ControllerMainMenu menu = null;
        Host.StartScene("SND_MAS1_Menu", () => { menu = Con<SND_MAS1_ControllerMainMenu>("Menu"); Cablear(menu); });
        // One frame after the start, the loading canvas is expected to be showing. Three seconds
        // later it must be hidden.
        Host.Frame();
        var panel = (GameObject)Campo(menu, "panelInstrucciones");
        var carga = (GameObject)Campo(menu, "canvasCarga");
        Assert.True(carga.activeSelf);
        Host.Run(3f);
        Assert.False(carga.activeSelf);

        // The panel is switched off first, so the next assertion proves that BtnSetearInstruccion
        // turns it on rather than finding it already on.
        panel.SetActive(false);
        menu.BtnSetearInstruccion(1);
        Assert.True(panel.activeSelf);
        // Instruction 1 fills textosInformacion with the text about the group-of-10 reference.
        Assert.StartsWith("En este nivel el referente de estimación será un grupo de 10", ((Text)Campo(menu, "textosInformacion")).text);
        menu.EsconderInstruccion();
        // The triggers list records the show trigger from BtnSetearInstruccion followed by the
        // hide trigger from EsconderInstruccion, in that order.
        Assert.Equal(new[] { "mostrar", "esconder" }, ((Animator)Campo(menu, "animImagenInstruccion")).triggers);
        // The panel is not hidden at once by EsconderInstruccion. It is off only after 0.6 s have
        // passed.
        Host.Run(0.6f);
        Assert.False(panel.activeSelf);
    }

    /// <summary>
    /// Builds the fruit game scene around a controller of type T. It is shared by
    /// SND_MAS1_GameController and MAS1.GameController, so both run the same setup, and the
    /// controller is returned after one frame.
    /// </summary>
    T Juego<T>() where T : MonoBehaviour
    {
        // Writes one image per level and situation, N1_S1 through N3_S20, 60 files in all, under
        // Resources/SND_MAS1.
        for (int nivel = 1; nivel <= 3; nivel++)
            for (int s = 1; s <= 20; s++) Png(data + "/Resources/SND_MAS1/N" + nivel + "_S" + s + ".png", 4, 4);
        T juego = null;
        Host.StartScene("SND_MAS1_Juego", () =>
        {
            Manager();
            Con<Button>("btn_ResponderSituacionActual");
            Con<Animator>("mono_con_bocas_bocaController");
            Con<Animator>("mono_2");
            Con<Animator>("Canvas_Pista");
            Con<Image>("Imagen_GruposDePlatanos_ElementosPlatanos");
            juego = Con<T>("GameController");
            // PanelGanaste is added before PanelPerdiste, so they become children 0 and 1. Final
            // reads them by those indexes.
            var fin = new GameObject("canvasFinJuego");
            new GameObject("PanelGanaste").transform.SetParent(fin.transform);
            new GameObject("PanelPerdiste").transform.SetParent(fin.transform);
            Poner(juego, "canvasFinJuego", fin);
            // Each choice image gets a child named with the suffix "Seleccion" and is placed in
            // the controller field of the same name.
            foreach (string boton in new[] { "imageMasDe", "imageMenosDe" })
            {
                var imagen = Con<Image>(boton);
                new GameObject(boton + "Seleccion").transform.SetParent(imagen.transform);
                Poner(juego, boton, imagen);
            }
            Cablear(juego);
        });
        Host.Frame();
        return juego;
    }

    // One round as a child plays it: show the fruit, choose, submit (and type a number on level 3).
    static void Ronda(dynamic juego, int nivel, bool acertar)
    {
        // The fruit is shown and 11 s are run before any answer, so the showing has finished
        // before the round is answered.
        juego.MostrarFruta(new GameObject("Frutas"));
        Host.Run(11f);
        // contadorSituacionActual counts from 1. For example, a count of 2 reads element 1 of
        // preguntasNivel1.
        dynamic pregunta = ((IList)Campo(juego, "preguntasNivel" + nivel))[(int)Campo(juego, "contadorSituacionActual") - 1];
        // Level 1 keys on respuestaCorrectaMasDeAlternativaRespuesta, and levels 2 and 3 on
        // alternativaCorrectaEsLaUno. A wrong answer passes the negation of that flag.
        bool correcta = nivel == 1 ? pregunta.respuestaCorrectaMasDeAlternativaRespuesta : pregunta.alternativaCorrectaEsLaUno;
        juego.Nivel1SetearRespuesta(acertar ? correcta : !correcta);
        juego.ResponderSegunNivelActual();
        // Only a correct level-3 first part goes on to the typed second part. Every other round
        // ends after one submission.
        if (nivel != 3 || !acertar) return;
        var entrada = (InputField)Campo(juego, "inputRespuestaNivel3PArte2");
        // Types alternativaRespuesta11 when option one is correct, otherwise
        // alternativaRespuesta21.
        entrada.text = (correcta ? pregunta.alternativaRespuesta11 : pregunta.alternativaRespuesta21).ToString();
        juego.SetearRespuestaNivel3Parte2();
        juego.ResponderSegunNivelActual();
    }

    // Round 2 answered after the fruit is shown but with no option pressed is refused: no star, same round.
    static void SinElegir(dynamic juego)
    {
        juego.MostrarFruta(new GameObject("Frutas"));
        Host.Run(11f);
        // Must be called while round 2 is current. Submitting without pressing an option must
        // leave the counter at 2 and star index 1 neutral.
        juego.ResponderSegunNivelActual();
        Assert.Equal(2, (int)Campo(juego, "contadorSituacionActual"));
        Assert.Same(juego.spriteEstrellaNeutra, ((Image[])juego.estrellasGFX)[1].overrideSprite);
    }

    /// <summary>
    /// Returns the active flags of the end canvas, its first child (won) and its second child
    /// (lost), in the order Juego parents them.
    /// </summary>
    static (bool fin, bool ganaste, bool perdiste) Final(MonoBehaviour juego)
    {
        var fin = (GameObject)Campo(juego, "canvasFinJuego");
        return (fin.activeSelf, fin.transform.GetChild(0).gameObject.activeSelf, fin.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void M1d_nivel_1_con_3_de_5_gana_y_las_estrellas_siguen_las_respuestas()
    {
        var juego = Juego<SND_MAS1_GameController>();
        juego.SetearNivelActual(1);
        // Waits until the fruit-group image has a sprite, which shows the level images have
        // loaded. The test fails if that never happens.
        Assert.True(Host.RunUntil(() => GameObject.Find("Imagen_GruposDePlatanos_ElementosPlatanos").GetComponent<Image>().overrideSprite != null));
        bool[] respuestas = { true, false, true, false, true };
        // Rounds 1 to 5 are answered right, wrong, right, wrong, right. The refused no-choice
        // submit is tried just before round 2. Three of five right must end on the won panel.
        for (int i = 0; i < 5; i++) { if (i == 1) SinElegir(juego); Ronda(juego, 1, respuestas[i]); }

        // Star i must hold the gained sprite for a right answer and the not-gained sprite for a
        // wrong one, in round order.
        Assert.Equal(respuestas.Select(r => r ? juego.spriteEstrellaConseguida : juego.spriteEstrellaNoConseguida), juego.estrellasGFX.Select(e => e.overrideSprite));
        Assert.Equal((true, true, false), Final(juego));

        juego.ReiniciarNivelActual();
        // After a restart the end canvas is hidden while both of its panels still report
        // activeSelf true. All stars go back to neutral.
        Assert.Equal((false, true, true), Final(juego));
        Assert.All(juego.estrellasGFX, e => Assert.Same(juego.spriteEstrellaNeutra, e.overrideSprite));
        // SiguienteNivel moves nivelActual to Nivel2, and MenuPrincipal shows the start canvas.
        juego.SiguienteNivel();
        Assert.Equal(SND_MAS1_GameController.Niveles.Nivel2, Campo(juego, "nivelActual"));
        juego.MenuPrincipal();
        Assert.True(((GameObject)Campo(juego, "canvasInicioJuego")).activeSelf);
    }

    [Fact]
    public void M1d_nivel_3_cuenta_la_ultima_respuesta_antes_de_juzgar()
    {
        var juego = Juego<SND_MAS1_GameController>();
        juego.SetearNivelActual(3);
        // Only the fifth answer brings the count to 3 right, so a win here shows the last answer
        // is counted before the result is judged.
        foreach (bool r in new[] { false, false, true, true, true }) Ronda(juego, 3, r);
        Assert.Equal((true, true, false), Final(juego));

        juego.ReiniciarNivelActual();
        // After the restart, 2 right out of 5 must end on the lost panel. This shows the restart
        // clears the earlier count.
        foreach (bool r in new[] { true, true, false, false, false }) Ronda(juego, 3, r);
        Assert.Equal((true, false, true), Final(juego));
    }

    [Fact]
    public void M1d_el_GameController_antiguo_juega_el_mismo_nivel_1()
    {
        var juego = Juego<MAS1.GameController>();
        juego.SetearNivelActual(1);
        // Round 1 is answered wrong, round 2 is first tried with no choice, then rounds 2 to 5 go
        // wrong, wrong, right, right. Two of five right must end on the lost panel.
        Ronda(juego, 1, false);
        SinElegir(juego);
        foreach (bool r in new[] { false, false, true, true }) Ronda(juego, 1, r);
        Assert.Equal((true, false, true), Final(juego));
    }

    [Fact]
    public void M1d_la_alternativa_elegida_crece_y_la_otra_vuelve()
    {
        SND_MAS1_BtnAlternativaCambiarScale boton = null;
        RectTransform otro = null;
        Host.StartScene("SND_MAS1_Juego", () =>
        {
            boton = Con<SND_MAS1_BtnAlternativaCambiarScale>("MasDe");
            new GameObject("Seleccion").transform.SetParent(boton.transform);
            otro = (RectTransform)new GameObject("MenosDe").transform;
            new GameObject("Seleccion").transform.SetParent(otro);
            // The other button starts enlarged to 1.2 so the test can see it return to 1.
            otro.localScale = new Vector3(1, 1.2f, 1);
            Poner(boton, "rectTOtroBoton", otro);
        });
        // The chosen button is expected to grow to 1.2 in y, its Seleccion child to shrink to 0.8,
        // and the other button to go back to 1.
        boton.CambiarEscalaObjeto();
        Assert.Equal(1.2f, boton.transform.localScale.y);
        Assert.Equal(0.8f, boton.transform.GetChild(0).localScale.y);
        Assert.Equal(1f, otro.localScale.y);
    }

    [Fact]
    public void M1e_pista_musica_sonidos_y_salir()
    {
        var juego = Juego<SND_MAS1_GameController>();
        juego.SetearNivelActual(2);
        juego.MostrarPistaSegunNivel();
        // At level 2 the hint fires mostrarPistaNivel2 as the most recent trigger on Canvas_Pista.
        Assert.Equal("mostrarPistaNivel2", GameObject.Find("Canvas_Pista").GetComponent<Animator>().triggers.Last());

        SND_MAS1_PistaAnim pista = null;
        SND_MAS1_BtnMusica musica = null;
        ContadorActivaciones eco = null, eco2 = null;
        // Adds more objects to the scene that is already running.
        Host.Build(() =>
        {
            pista = Con<SND_MAS1_PistaAnim>("Pista");
            pista.gameObject.AddComponent<Animator>();
            Cablear(pista);
            musica = Con<SND_MAS1_BtnMusica>("Musica");
            musica.gameObject.AddComponent<Image>();
            Cablear(musica, 2);
            ((AudioSource[])Campo(musica, "audios"))[1].volume = 0.5f;
            var sonidos = Con<SND_MAS1_SonidosManager>("Sonidos");
            eco = Con<ContadorActivaciones>("sonidoMonoEcho");
            eco2 = Con<ContadorActivaciones>("sonidoMonoEcho2");
            Poner(sonidos, "sonidoMonoEcho", eco.gameObject);
            Poner(sonidos, "sonidoMonoEcho2", eco2.gameObject);
        });
        // Each call toggles the hint animator's speed, first to 0 (paused) and then back to 1.
        pista.PausaOnOffPista();
        Assert.Equal(0f, pista.GetComponent<Animator>().speed);
        pista.PausaOnOffPista();
        Assert.Equal(1f, pista.GetComponent<Animator>().speed);

        var audios = (AudioSource[])Campo(musica, "audios");
        musica.PrenderApagarMusica();
        // Muting sets every source to 0. Unmuting restores {1, 0.5}.
        Assert.All(audios, a => Assert.Equal(0f, a.volume));
        musica.PrenderApagarMusica();
        Assert.Equal(new[] { 1f, 0.5f }, audios.Select(a => a.volume));

        // Over 30 s each echo object is expected to be switched on exactly 3 times.
        Host.Run(30f);
        Assert.Equal((3, 3), (eco.veces, eco2.veces));

        Con<SND_MAS1_CerrarAppMac>("Cerrar").CerrarApp();
        // CerrarApp must request an application quit, which Host records.
        Assert.True(Host.QuitCalled);
    }
}
