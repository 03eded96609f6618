// Jobs R1a-R1c, R2a, R2b: the SND RTA1 (counting toys) and RTA2 (labels into slots) activities.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the SND RTA1 counting activity and the RTA2 label-matching activity through a
/// simulated host. Each test builds a scene's objects inside a StartScene callback, then advances
/// time with Host.Run or Host.Frame and asserts on texts, sprites, active flags and counters. Nivel
/// assembles a shelf-level manager by reflection and fills its object lists with toys made by
/// Juguete. Responder feeds an answer the way the input box would, and Clic produces one full mouse
/// press. In one test Host.Reset runs between two scene builds.
/// </summary>
public class SndRtaTests : Escena
{
    /// <summary>
    /// Press and release land in separate frames, so code that polls the button sees it down in one
    /// frame and up in the next; setting both before a single frame would leave only the release
    /// visible.
    /// </summary>
    static void Clic()
    {
        Input.SetMouseButton(0, true);
        Host.Frame();
        Input.SetMouseButton(0, false);
        Host.Frame();
    }

    [Fact]
    public void R1a_el_dialogo_escribe_letra_a_letra_y_el_clic_lo_completa()
    {
        // The three components are declared outside the lambda because they are created inside the
        // scene-building callback and read after StartScene returns.
        SND_RTA1_DialogosController dialogo = null;
        SND_RTA1_DialogosImage diapos = null;
        SND_RTA1_Menu menu = null;
        Host.StartScene("SND_RTA1_Intro", () =>
        {
            dialogo = Con<SND_RTA1_DialogosController>("Dialogo");
            // The third line holds a '#', which the assertion further down shows being rendered as
            // a line break ("A\nB").
            dialogo.dialogos = new List<string> { "Hola", "Chao", "A#B" };
            Cablear(dialogo);
            // The Image has to exist before the mouth controller is added, because its sprite is
            // what the closed-mouth assertion inspects.
            dialogo.Boca.AddComponent<Image>();
            Cablear(dialogo.Boca.AddComponent<SND_RTA1_BocaController>());
            diapos = Con<SND_RTA1_DialogosImage>("Diapos");
            // With automatic advance switched off, the slide only changes through the avanzar,
            // retroceder and botonPlay calls below.
            diapos.autodiapo = false;
            diapos.cantDialogos = 3;
            diapos.dialogosTXT = new List<string> { "a", "b", "c" };
            Cablear(diapos);
            foreach (var b in new[] { diapos.btnAvanzar, diapos.btnRetroceder }) b.AddComponent<Button>();
            diapos.btnPlay.AddComponent<Image>();
            menu = Con<SND_RTA1_Menu>("Menu");
            Cablear(menu);
        });
        var boca = dialogo.Boca.GetComponent<SND_RTA1_BocaController>();
        // The first letter appears by 0.42s, and one more letter appears in the following 0.16s.
        Host.Run(0.42f);
        Assert.Equal("H", dialogo.Texto.text);
        Assert.True(boca.hablando);
        Host.Run(0.16f);
        Assert.Equal("Ho", dialogo.Texto.text);
        // A click in the middle of a line completes it at once and leaves the mouth on its closed
        // sprite.
        Clic();
        Host.Run(0.2f);
        Assert.Equal("Hola", dialogo.Texto.text);
        Assert.Same(boca.bocaCerrada, boca.GetComponent<Image>().sprite);
        Clic();
        Clic();
        Host.Run(0.3f);
        Assert.Equal(("Chao", 1), (dialogo.Texto.text, dialogo.dialogoActual));
        Clic();
        Host.Run(1f);
        Assert.Equal("A\nB", dialogo.Texto.text);
        // Once the last line is typed, the button stays hidden until one further click.
        Assert.False(dialogo.Boton.activeSelf);
        Clic();
        Assert.True(dialogo.Boton.activeSelf);

        Assert.Equal("a", diapos.dialogoTXT.text);
        // Two advances from "a" reach the last of the three texts, where the next button shows and
        // the advance button is disabled.
        diapos.avanzar();
        diapos.avanzar();
        Assert.Equal("c", diapos.dialogoTXT.text);
        Assert.True(diapos.btnSiguiente.activeSelf);
        Assert.False(diapos.btnAvanzar.GetComponent<Button>().interactable);
        diapos.retroceder();
        Assert.Equal("b", diapos.dialogoTXT.text);
        // This second step back returns to "a", the slide that playback then starts from.
        diapos.retroceder();
        for (int i = 0; i < 3; i++) diapos.botonPlay();
        Host.Run(4.6f);
        Assert.Equal("b", diapos.dialogoTXT.text);

        // setMessage both opens the panel and writes the given text into it.
        menu.setMessage("Nivel 1");
        Assert.True(menu.Panel.activeSelf);
        Assert.Equal("Nivel 1", menu.textoPanel.text);
    }

    // A shelf level as the scene holds it: every group list full of toys the child can cross out
    // and drag, the shelf buttons, their marks, the fade and the star images.
    static T Nivel<T>(int nivel, GameObject[] juguetes) where T : MonoBehaviour
    {
        T manager = null;
        Host.StartScene("SND_RTA1_Nivel" + nivel, () =>
        {
            var camara = Con<Camera>("Main Camera");
            camara.tag = "MainCamera";
            manager = Con<T>("ManagerLvl" + nivel);
            Poner(manager, "fadeObject", Con<FadeController>("Fade").gameObject);
            // GetField is not null-checked here, so every manager type passed as T needs a public
            // BotonesEstantes field; with ?. below, a missing ticketsBotones or fondos field
            // simply skips the SetValue.
            typeof(T).GetField("BotonesEstantes").SetValue(manager, Enumerable.Range(0, 6).Select(i => new GameObject("Estante" + i, typeof(Button))).ToList());
            typeof(T).GetField("ticketsBotones")?.SetValue(manager, Enumerable.Range(0, 5).Select(i => new GameObject("Ticket" + i, typeof(Image))).ToList());
            typeof(T).GetField("fondos")?.SetValue(manager, Enumerable.Range(0, 6).Select(i => new GameObject("Fondo" + i)).ToList());
            Cablear(manager);
            // This runs after Cablear, and the cast requires each of these three fields to hold a
            // GameObject by then.
            foreach (string b in new[] { "BotonTachar", "BotonArrastrar", "Background" }) ((GameObject)Campo(manager, b)).AddComponent<Image>();
            // With no toys given, twelve toys of this level are made, each using the non-sprite
            // drag component.
            juguetes ??= Enumerable.Range(0, 12).Select(i => Juguete("juguete" + i, nivel, false)).ToArray();
            // Null lists and the Seleccionados and Contenedores lists get a fresh empty list; any
            // other list that is still empty gets a copy of the whole toy array, so in level 1
            // each such group holds the same twelve toys. Lists that already have items are left
            // unchanged.
            foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(List<GameObject>)))
                if (f.GetValue(manager) == null || f.Name == "Seleccionados" || f.Name == "Contenedores") f.SetValue(manager, new List<GameObject>());
                else if (((List<GameObject>)f.GetValue(manager)).Count == 0) f.SetValue(manager, juguetes.ToList());
        });
        // The frame lets the scene's start-up code run before the manager is returned; level 2
        // depends on this, since its balls are already hidden when Nivel returns.
        Host.Frame();
        return manager;
    }

    static GameObject Juguete(string nombre, int nivel, bool sprite)
    {
        var juguete = new GameObject(nombre, typeof(Button), typeof(SpriteRenderer), typeof(MeshRenderer));
        var tachable = juguete.AddComponent<SND_RTA1_Tachable>();
        tachable.nivel = nivel;
        tachable.tacha = new GameObject("tacha");
        // Because of var there is no target type here, so the conditional compiles only if one
        // drag type converts to the other; nivel is set through that common type.
        var arrastre = sprite ? juguete.AddComponent<SND_RTA1_DragSprite>() : juguete.AddComponent<SND_RTA1_DragController>();
        arrastre.nivel = nivel;
        return juguete;
    }

    static void Responder(SND_RTA1_Manager1 m, int valor)
    {
        // The answer goes in as text and is submitted with getInput, the same path a typed answer
        // takes.
        m.inputRespuesta.text = valor.ToString();
        m.getInput();
    }

    [Fact]
    public void R1b_nivel_1_cuenta_los_estantes_con_estrellas_y_panel_final()
    {
        var m = Nivel<SND_RTA1_Manager1>(1, null);
        m.Inicio();
        m.iniciarJuego("cuerdas");
        // The question is still blank at 0.4s and filled in by 0.7s.
        Host.Run(0.4f);
        Assert.Equal("", m.txtPregunta.text);
        Host.Run(0.3f);
        Assert.Equal("¿Cuántas cuerdas hay?", m.txtPregunta.text);
        Responder(m, m.numeroContar);
        Assert.Equal(1, m.buenas);
        Assert.Same(m.spriteEstrellaConseguida, m.estrellasGFX[0].overrideSprite);
        // After 3.2s the shelf is counted in juego, its ticket slot shows the ticket sprite, and
        // the asserted shelf button is not interactable.
        Host.Run(3.2f);
        Assert.Equal(1, m.juego);
        Assert.Same(m.ticket, m.ticketsBotones[0].GetComponent<Image>().sprite);
        Assert.False(m.BotonesEstantes[1].GetComponent<Button>().interactable);

        m.iniciarJuego("peluches");
        Host.Run(0.7f);
        // A count one too high is wrong. The message states the true count, and the second star is
        // shown as not achieved.
        Responder(m, m.numeroContar + 1);
        Assert.Equal("Hay " + m.numeroContar + " osos de peluches", m.textoIncorrecta.text);
        Assert.Same(m.spriteEstrellaNoConseguida, m.estrellasGFX[1].overrideSprite);
        // After 2.6s the interface is back for a second try. A second wrong answer then brings up
        // the continue button, and continuing marks the shelf's ticket with the cross.
        Host.Run(2.6f);
        Assert.True(m.Interfaz.activeSelf);
        Responder(m, m.numeroContar + 1);
        Host.Run(2.6f);
        Assert.True(m.BotonContinuar.activeSelf);
        m.btnContinuar();
        Host.Run(0.7f);
        Assert.Same(m.cross, m.ticketsBotones[1].GetComponent<Image>().sprite);

        foreach (string estante in new[] { "munecas", "autos", "baldes" })
        {
            m.iniciarJuego(estante);
            Host.Run(0.7f);
            Responder(m, m.numeroContar);
            Host.Run(3.2f);
        }
        // The two wrong tries on the same shelf both count, giving 2 wrong answers; four correct
        // shelves out of five still bring up the win panel rather than the lose panel.
        Assert.Equal((4, 2), (m.buenas, m.malas));
        Assert.True(m.canvasFinJuego.activeSelf);
        Assert.True(m.panelGanaste.activeSelf);
        Assert.False(m.panelPerdiste.activeSelf);
    }

    [Fact]
    public void R1b_cada_caso_muestra_tantos_juguetes_como_el_total_a_contar()
    {
        var m = Nivel<SND_RTA1_Manager1>(1, null);
        var casos = new System.Action[] { m.setCasosCuerdas, m.setCasosPeluches, m.setCasosMunecas, m.setCasosAutos, m.setCasosBaldes };
        foreach (var caso in casos)
            for (int i = 0; i < 100; i++)
            {
                // Seleccionados is emptied before every call so that picks left from an earlier
                // run cannot inflate the count being compared.
                m.Seleccionados = new List<GameObject>();
                caso();
                Assert.Equal(m.numeroContar, m.Seleccionados.Count);
            }
    }

    [Fact]
    public void R1b_niveles_2_y_3_cuentan_con_objetos_arrastrables()
    {
        var pelotas = Enumerable.Range(0, 21).Select(i => Juguete("pelota" + i, 2, true)).ToArray();
        var m2 = Nivel<SND_RTA1_Manager2>(2, pelotas);
        // All 21 balls are registered with the manager and inactive before play; starting the
        // basketball shelf activates the ones it selects.
        Assert.Equal(21, m2.TodasLasPelotas.Count);
        Assert.All(pelotas, p => Assert.False(p.activeSelf));
        m2.Inicio();
        m2.iniciarJuego("basquet");
        Host.Run(0.7f);
        Assert.Equal("¿Cuántas pelotas de básquetbol hay?", m2.txtPregunta.text);
        Assert.True(m2.Seleccionados.All(p => p.activeSelf));

        var pelota = m2.Seleccionados[0];
        var arrastre = pelota.GetComponent<SND_RTA1_DragSprite>();
        Vector3 inicio = arrastre.Pinicial;
        Input.mousePosition = new Vector3(960, 540, 0);
        pelota.SendMessage("OnMouseDown");
        // The pointer moves 192 pixels. Without drag mode the ball stays put, and once drag mode
        // is on the same movement shifts it by 1.778 world units, about 108 pixels per unit.
        Input.mousePosition = new Vector3(1152, 540, 0);
        pelota.SendMessage("OnMouseDrag");
        Assert.Equal(inicio, pelota.transform.position);
        // Turning drag mode on swaps the two tool buttons' sprites to pressed and unpressed.
        m2.activaArrastrar(true);
        Assert.Same(m2.SpritePresionado, m2.BotonArrastrar.GetComponent<Image>().sprite);
        Assert.Same(m2.SpriteNoPresionado, m2.BotonTachar.GetComponent<Image>().sprite);
        pelota.SendMessage("OnMouseDrag");
        Assert.Equal(1.778f, (pelota.transform.position - inicio).x, 3);
        var cofre = Con<BoxCollider2D>("Cofre");
        // Staying in a trigger and then releasing counts one action and flags the ball as in the
        // chest; emepezarDenuevo clears that flag and puts the ball back at its start position.
        pelota.SendMessage("OnTriggerStay2D", cofre);
        pelota.SendMessage("OnMouseUp");
        Assert.Equal(1, m2.acciones);
        Assert.True(arrastre.enCofre);
        m2.emepezarDenuevo();
        Assert.False(arrastre.enCofre);
        Assert.Equal(inicio, pelota.transform.position);

        // The host is reset so that the level-3 scene is built without the level-2 objects.
        Host.Reset();
        var m3 = Nivel<SND_RTA1_Manager3>(3, Enumerable.Range(0, 25).Select(i => Juguete("cosa" + i, 3, true)).ToArray());
        m3.Inicio();
        m3.iniciarJuego("cielo");
        Host.Run(0.7f);
        // The sky shelf activates the fourth background.
        Assert.True(m3.fondos[3].activeSelf);
        Assert.StartsWith("¿Cuánt", m3.txtPregunta.text);
        Assert.True(m3.numeroContar > 0 && m3.Seleccionados.All(s => s.activeSelf));
    }

    [Fact]
    public void R1c_la_sistematizacion_recorre_las_siete_diapositivas()
    {
        SND_RTA1_Sistematiza s = null;
        Host.StartScene("SND_RTA1_Sistematizacion", () =>
        {
            s = Con<SND_RTA1_Sistematiza>("Sistematiza");
            s.textosSup = Enumerable.Range(0, 7).Select(i => "sup" + i).ToList();
            s.textosInf = Enumerable.Range(0, 7).Select(i => "inf" + i).ToList();
            s.textos = new List<string> { "1", "2", "3" };
            // Every List<GameObject> field gets a one-item list, so each slide has an object to
            // show or hide.
            foreach (FieldInfo f in typeof(SND_RTA1_Sistematiza).GetFields().Where(f => f.FieldType == typeof(List<GameObject>)))
                f.SetValue(s, new List<GameObject> { new GameObject(f.Name) });
            Cablear(s);
            s.btnSiguiente.AddComponent<Button>();
            s.btnAnterior.AddComponent<Button>();
        });
        Host.Frame();
        Assert.Equal(("sup0", "inf0"), (s.TextoSup.text, s.TextoInf.text));
        Assert.False(s.btnAnterior.GetComponent<Button>().interactable);
        s.nextSlide();
        Host.Run(1.3f);
        Assert.Equal("1", s.TextoConteo.text);
        // Counting the call above, seven nextSlide calls from slide 0 stop at 6, the last index;
        // the extra call is ignored and the next button is disabled there.
        for (int i = 0; i < 6; i++) s.nextSlide();
        Assert.Equal(("sup6", "inf6", 6), (s.TextoSup.text, s.TextoInf.text, s.slide));
        Assert.False(s.btnSiguiente.GetComponent<Button>().interactable);
        s.previousSlide();
        Assert.True(s.btnSiguiente.GetComponent<Button>().interactable);
        // Seven more backward calls, two more than needed from slide 5, stop at 0 and disable the
        // back button.
        for (int i = 0; i < 7; i++) s.previousSlide();
        Assert.Equal(("sup0", 0), (s.TextoSup.text, s.slide));
        Assert.False(s.btnAnterior.GetComponent<Button>().interactable);
    }

    [Fact]
    public void R2a_la_introduccion_muestra_seis_textos_palabra_a_palabra_y_va_al_menu()
    {
        SND_RTA2_AnimInGameManager intro = null;
        GameObject menu = null;
        // Registering a builder for the menu scene means loading that scene creates the object
        // named "Menu".
        Host.SceneContents["SND_RTA2_Menu"] = () => menu = new GameObject("Menu");
        Host.StartScene("SND_RTA2_Intro", () =>
        {
            Con<VerificarNivel>("VerificadorNivel").lvlActual = "SND_RTA2_Intro";
            Con<Camera>("MAS_Camera");
            intro = Con<SND_RTA2_AnimInGameManager>("Intro");
            intro.gameObject.AddComponent<ChangeScene>();
            intro.S_Text1 = "uno dos tres";
            intro.S_Text2 = intro.S_Text3 = intro.S_Text4 = intro.S_Text5 = intro.S_Text6 = "a b";
            intro.TimeForWords = 0.1f;
            intro.G_Loadcanvas = new GameObject("Carga");
            intro.T_Texto = Con<TextMeshProUGUI>("Texto");
            intro.T_Texo_02 = Con<TextMeshProUGUI>("Texto2");
            intro.GloboText = new GameObject("Globo");
        });
        // Words start only after about 3.5s, and one more word is added every 0.1s (TimeForWords).
        Host.Run(3.55f);
        Assert.Equal("uno ", intro.T_Texto.text);
        Assert.False(intro.G_Loadcanvas.activeSelf);
        Host.Run(0.1f);
        Assert.Equal("uno dos ", intro.T_Texto.text);
        Assert.Equal(20, intro.T_Texto.fontSize);
        intro.StopText();
        Host.Run(0.2f);
        string pausado = intro.T_Texto.text;
        Host.Run(1f);
        Assert.Equal(pausado, intro.T_Texto.text);
        // The second StopText starts the line over: 3.55s later it again shows only the first
        // word, as it did at scene start.
        intro.StopText();
        Host.Run(3.55f);
        Assert.Equal("uno ", intro.T_Texto.text);
        intro.NextText();
        Host.Frame();
        Assert.Equal("a ", intro.T_Texo_02.text);
        Host.Run(0.5f);
        Assert.Equal(2, intro.ActTextNum);
        // Four more calls move past the sixth text to 7, which loads the menu. The final check
        // uses Unity's bool conversion, which is false for a destroyed object.
        for (int linea = 3; linea <= 6; linea++) { intro.NextText(); Host.Frame(); }
        Assert.Equal(7, intro.ActTextNum);
        Assert.Equal("SND_RTA2_Menu", Assert.Single(Host.LoadedScenes));
        Assert.True(menu && !intro);
    }

    [Fact]
    public void R2b_las_etiquetas_van_a_los_espacios_numerados_y_se_intercambian()
    {
        SND_RTA2_LevelGameManager lgm = null;
        SND_RTA2_Etiquetas a = null, b = null, c = null;
        SND_RTA2_EspacioRes[] espacios = null;
        SND_RTA2_ButtonMetric metrica = null;
        SND_RTA2_CuadroRespuestas cuadro = null;
        Host.StartScene("SND_RTA2_Nivel", () =>
        {
            lgm = Con<SND_RTA2_LevelGameManager>("LGM");
            lgm.gameObject.AddComponent<SND_RTA2_AsignacionTag>().Tag = "Game/GM/Level";
            lgm.gameObject.AddComponent<Animator>();
            // There are two answer slots, one per space; the assertions show the label dropped on
            // space "0" landing at index 0.
            lgm.I_OrdenRespuestasFase1 = new int[2];
            lgm.Fase1 = new GameObject("Fase1");
            new GameObject("Canvas") { tag = "Level/Canvas" };
            espacios = new[] { "0", "1" }.Select(n => Con<SND_RTA2_EspacioRes>(n)).ToArray();
            foreach (var e in espacios) { e.tag = "Level/EspacioF1"; e.gameObject.AddComponent<BoxCollider2D>(); }
            var origen = new GameObject("Origen").transform;
            (a, b, c) = (Con<SND_RTA2_Etiquetas>("A"), Con<SND_RTA2_Etiquetas>("B"), Con<SND_RTA2_Etiquetas>("C"));
            (a.I_respuesta, b.I_respuesta, c.I_respuesta) = (5, 7, 9);
            // All three labels share one parent, and that parent is the home a label returns to.
            foreach (var e in new[] { a, b, c }) e.transform.SetParent(origen);
            metrica = Con<SND_RTA2_ButtonMetric>("Metrica");
            metrica.Metrica = 1;
            cuadro = Con<SND_RTA2_CuadroRespuestas>("Cuadro");
            cuadro.G_Preguntas = new[] { Con<SND_RTA2_PreguntasF2>("Pregunta").gameObject };
            cuadro.Preguntas = new SND_RTA2_PreguntasF2[1];
        });
        Host.Frame();
        // After one frame, the question component has been picked up from G_Preguntas and its
        // object hidden.
        Assert.NotNull(cuadro.Preguntas[0]);
        Assert.False(cuadro.G_Preguntas[0].activeSelf);
        var origenA = a.transform.parent;

        void Soltar(SND_RTA2_Etiquetas e, SND_RTA2_EspacioRes desde, SND_RTA2_EspacioRes en)
        {
            // The events follow the order of a real drag: press, drag, leave the old space if
            // there is one, stay over the target, then release.
            e.SendMessage("OnMouseDown");
            e.SendMessage("OnMouseDrag");
            if (desde != null) e.SendMessage("OnTriggerExit2D", desde.GetComponent<Collider2D>());
            e.SendMessage("OnTriggerStay2D", en.GetComponent<Collider2D>());
            e.SendMessage("OnMouseUp");
        }

        // Before SetearMetrica, a drop is not kept: leaving the space sends the label home, and
        // the level animator's last trigger is SelectGrad.
        Soltar(a, null, espacios[0]);
        a.SendMessage("OnTriggerExit2D", espacios[0].GetComponent<Collider2D>());
        Assert.Same(origenA, a.transform.parent);
        Assert.Equal("SelectGrad", lgm.GetComponent<Animator>().triggers.Last());

        metrica.SetearMetrica();
        Soltar(a, null, espacios[0]);
        Soltar(b, null, espacios[1]);
        // Each slot stores the I_respuesta of the label dropped on it.
        Assert.Equal(new[] { 5, 7 }, lgm.I_OrdenRespuestasFase1);
        Assert.Same(espacios[0].transform, a.transform.parent);

        // Dropping a from space 0 onto the occupied space 1 swaps the two labels, along with their
        // answers in the order array.
        Soltar(a, espacios[0], espacios[1]);
        Assert.Equal(new[] { 7, 5 }, lgm.I_OrdenRespuestasFase1);
        Assert.Same(espacios[0].transform, b.transform.parent);
        Assert.Same(espacios[1].transform, a.transform.parent);

        Host.Run(1.1f);
        // After 1.1s, a trigger exit from space 0 alone, with no press, sends b home.
        b.SendMessage("OnTriggerExit2D", espacios[0].GetComponent<Collider2D>());
        Assert.Same(origenA, b.transform.parent);

        // Taken out of its slot and let go elsewhere, a comes back from its origin: the slot's
        // new label goes home.
        a.SendMessage("OnMouseDown");
        a.SendMessage("OnTriggerExit2D", espacios[1].GetComponent<Collider2D>());
        a.SendMessage("OnMouseUp");
        // c takes space 1 after a has left it; dropping a there again displaces c.
        Soltar(c, null, espacios[1]);
        Soltar(a, null, espacios[1]);
        Assert.Same(origenA, c.transform.parent);
        Assert.Same(espacios[1].transform, a.transform.parent);
    }
}
