// Jobs E1a-E6: the EVRARIA activities (3D cube, labels in paired slots, path drawing, drag onto
// slots, slides, rotating circle).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a scene's objects in code, drives the scripts through Host's frames and
/// simulated time, and checks the effects. Escena's Dispose also fails any test whose scripts
/// recorded an exception.
/// </summary>
public class EvrariaTests : Escena
{
    [Fact]
    public void E1a_los_niveles_cambian_la_etiqueta_y_cargan_su_escena()
    {
        Host.BuildScenes.AddRange(new[] { "EVRARIA_MAS1_Menu", "EVRARIA_MAS1_Nivel1", "EVRARIA_MAS1_Nivel2", "EVRARIA_MAS1_Nivel3", "EVRARIA_MAS1_NivelTransitorio" });
        EVRARIA_MAS1_VerificarNivel verificador = null;
        EVRARIA_MAS1_MainMenuBtnsManager menu = null;
        EVRARIA_MAS1_ManagerEscenas escenas = null;
        GameObject carga = null;
        Host.StartScene("EVRARIA_MAS1_Menu", () =>
        {
            verificador = Con<EVRARIA_MAS1_VerificarNivel>("VerificadorNivel");
            menu = Con<EVRARIA_MAS1_MainMenuBtnsManager>("Menu");
            escenas = Con<EVRARIA_MAS1_ManagerEscenas>("ManagerEscenas");
            var canvas = Con<Canvas>("Canvas_Carga");
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            carga = Con<Animator>("AnimCarga").gameObject;
            carga.transform.SetParent(canvas.transform);
            // The loading animation starts hidden, so the check after the load call shows that the
            // call turned it on.
            carga.SetActive(false);
            Con<Camera>("Main Camera").tag = "MainCamera";
        });
        Host.Frame();
        // Worked case: with the tag set to Nivel1, the next-level call must land on Nivel2. The
        // verifier must also survive the load, with its tag moved on to Nivel2.
        menu.CambiarTagVerificadorNivel("Nivel1");
        Assert.Equal("Nivel1", verificador.tag);
        escenas.LoadNextLvlSegunNivelActual();
        // Right after the call, the loading screen is on and the canvas uses the main camera,
        // found by its MainCamera tag. The scene itself only changes after the next frame.
        Assert.True(carga.activeSelf);
        Assert.Same(Camera.main, GameObject.Find("Canvas_Carga").GetComponent<Canvas>().worldCamera);
        Host.Frame();
        Assert.Equal("EVRARIA_MAS1_Nivel2", Host.ActiveScene);
        Assert.True(verificador);
        Assert.Equal("Nivel2", verificador.tag);

        EVRARIA_MAS1_NivelTransitorio transitorio = null;
        EVRARIA_MAS1_NivelTransitorioLlamarSceneManager llamar = null;
        Host.Build(() =>
        {
            transitorio = Con<EVRARIA_MAS1_NivelTransitorio>("Transitorio");
            // Arrays get two placeholders each, and the Animator read back from
            // animNivelTransitorio comes from this wiring.
            Cablear(transitorio, 2);
            Con<ChangeScene>("SceneManager");
            llamar = Con<EVRARIA_MAS1_NivelTransitorioLlamarSceneManager>("Llamar");
            Con<EVRARIA_MAS1_Nivel3_CuboTag>("Cubo");
        });
        Host.Frame();
        var anim = (Animator)Campo(transitorio, "animNivelTransitorio");
        // After one frame the transition animation is expected to be paused at speed 0; the toggle
        // sets it back to 1.
        Assert.Equal(0f, anim.speed);
        transitorio.PausaOnOffAnimTransitorio();
        Assert.Equal(1f, anim.speed);
        Assert.Equal("CuboColor", GameObject.Find("Cubo").tag);
        // The current level is set by hand. The loader should then go from the transitional level
        // to Nivel3 and record both names.
        verificador.lvlActual = "EVRARIA_MAS1_NivelTransitorio";
        llamar.SceneManagerToLoadScene();
        Host.Frame();
        Assert.Equal("EVRARIA_MAS1_Nivel3", Host.LoadedScenes.Last());
        Assert.Equal(("EVRARIA_MAS1_NivelTransitorio", "EVRARIA_MAS1_Nivel3"), (verificador.lvlOld, verificador.lvlActual));
    }

    [Fact]
    public void E1b_el_objeto_gira_a_la_vista_elegida_y_al_arrastrar()
    {
        EVRARIA_MAS1_RotarObjeto cubo = null;
        Host.StartScene("EVRARIA_MAS1_Nivel1", () => { cubo = Con<EVRARIA_MAS1_RotarObjeto>("Cubo"); Cablear(cubo, 4); });
        // The third side view is turned to 90 degrees on y, and choosing view 2 should turn the
        // cube to face it.
        var vista = (Transform)Campo(cubo, "vista3Lateral2");
        vista.rotation = Quaternion.Euler(0, 90, 0);
        var botones = (Button[])Campo(cubo, "botonesVistas");
        cubo.CambiarVista(2);
        Host.Frame();
        // One frame in, the view buttons are off while the cube turns. After three simulated
        // seconds it sits within half a degree of 90, and all the buttons are back on.
        Assert.False(botones[0].enabled);
        Host.Run(3f);
        Assert.InRange(cubo.transform.eulerAngles.y, 89.5f, 90.5f);
        Assert.All(botones, b => Assert.True(b.enabled));

        // Worked case: a Mouse X of 1 in one drag message turns the cube on y from 90 to about 80
        // degrees.
        Input.SetAxis("Mouse X", 1f);
        cubo.SendMessage("OnMouseDrag");
        Assert.InRange(cubo.transform.eulerAngles.y, 79.5f, 80.5f);
    }

    [Fact]
    public void E1c_la_sistematizacion_gira_el_soporte_y_limpia_las_caras()
    {
        EVRARIA_MAS1_SistematizacionController s = null;
        Transform soporte = null, cubos = null;
        Host.StartScene("EVRARIA_MAS1_Sistematizacion", () =>
        {
            s = Con<EVRARIA_MAS1_SistematizacionController>("Sistematizacion");
            soporte = new GameObject("Soporte").transform;
            // The support starts at 38 degrees. The frame holds six cubes, each with a Caras child
            // of six MeshRenderers named cara0 to cara5.
            soporte.eulerAngles = new Vector3(0, 38, 0);
            cubos = new GameObject("Cubos").transform;
            cubos.SetParent(soporte);
            for (int i = 0; i < 6; i++)
            {
                var cubo = new GameObject("Cubo" + i).transform;
                cubo.SetParent(cubos);
                var caras = new GameObject("Caras").transform;
                caras.SetParent(cubo);
                for (int j = 0; j < 6; j++) Con<MeshRenderer>("cara" + j).transform.SetParent(caras);
            }
            // Set before Cablear, which keeps a reference that is already set.
            Poner(s, "contenedorCubos", cubos.gameObject);
            Cablear(s, 6);
            // otrosObjetos gets six placeholder objects, and the title image goes under the second
            // one.
            Con<Image>("Titulo").transform.SetParent(((GameObject[])Campo(s, "otrosObjetos"))[1].transform);
        });
        var azul = (Material)Campo(s, "colorAzulBordeNegro");
        var blanco = (Material)Campo(s, "colorBlancoBordeNegro");
        var botones = (GameObject[])Campo(s, "botonesVistas");
        s.RotarObjeto();
        Host.Run(2f);
        // Worked case: one turn adds 188 degrees (38 to 226), hides view buttons 0 to 2 and shows
        // 3 to 5. The second turn goes back to 38 and swaps the buttons back. The third argument
        // is the number of decimal places compared.
        Assert.Equal(226f, soporte.eulerAngles.y, 1);
        Assert.Equal(new[] { false, false, false, true, true, true }, botones.Select(b => b.activeSelf));
        s.RotarObjeto();
        Host.Run(2f);
        Assert.Equal(38f, soporte.eulerAngles.y, 1);
        Assert.True(botones[0].activeSelf && !botones[3].activeSelf);

        var todas = cubos.GetComponentsInChildren<MeshRenderer>();
        foreach (var cara in todas) cara.material = azul;
        // With every face blue, clearing face 2 should leave only the faces named cara2 blue, on
        // all six cubes, and turn every other face white.
        s.LimpiarCaras(2);
        Assert.All(todas, c => Assert.Same(c.name == "cara2" ? azul : blanco, c.material));
    }

    [Fact]
    public void E2_las_etiquetas_llenan_los_espacios_pareados()
    {
        EVRARIA_MAS2_LevelGM lgm = null;
        EVRARIA_MAS2_EspacioRes[] espacios = null;
        EVRARIA_MAS2_Etiquetas a = null, b = null;
        Host.StartScene("EVRARIA_MAS2_Nivel3", () =>
        {
            lgm = Con<EVRARIA_MAS2_LevelGM>("LGM");
            lgm.tag = "Level/GameManager";
            lgm.I_OrdenRespuestasLevel3 = new int[2];
            Con<EVRARIA_MAS2_GeneralGM>("GeneralGM");
            new GameObject("Canvas") { tag = "Level/Canvas" };
            espacios = new[] { "0", "1" }.Select(n => Con<EVRARIA_MAS2_EspacioRes>(n)).ToArray();
            // The collider lets Soltar pass each slot's Collider2D to the trigger message.
            foreach (var e in espacios) { e.tag = "Level/RespuestasN3"; e.gameObject.AddComponent<BoxCollider2D>(); }
            (espacios[0].OtroEsp, espacios[1].OtroEsp) = (espacios[1], espacios[0]);
            var origen = new GameObject("Origen").transform;
            (a, b) = (Con<EVRARIA_MAS2_Etiquetas>("A"), Con<EVRARIA_MAS2_Etiquetas>("B"));
            (a.I_respuesta, b.I_respuesta) = (3, 4);
            foreach (var e in new[] { a, b }) { e.transform.SetParent(origen); e.MASCamera = new GameObject("MAS_Camera", typeof(Camera)); }
        });
        Host.Frame();
        // Simulates one drop: press, drag, overlap with the slot's collider, release, then 0.05
        // simulated seconds.
        void Soltar(EVRARIA_MAS2_Etiquetas e, EVRARIA_MAS2_EspacioRes en)
        {
            e.SendMessage("OnMouseDown");
            e.SendMessage("OnMouseDrag");
            e.SendMessage("OnTriggerStay2D", en.GetComponent<Collider2D>());
            e.SendMessage("OnMouseUp");
            Host.Run(0.05f);
        }
        Soltar(a, espacios[0]);
        Assert.Same(espacios[0].transform, a.transform.parent);
        Assert.Equal(new[] { 3, 0 }, lgm.I_OrdenRespuestasLevel3);
        // Worked case: A (answer 3) in slot 0 gives order 3,0. Dropping B (answer 4) on the same
        // slot gives 4,3, with A moved to the paired slot 1 and recorded there.
        Soltar(b, espacios[0]);
        Assert.Equal(new[] { 4, 3 }, lgm.I_OrdenRespuestasLevel3);
        Assert.Same(espacios[1].transform, a.transform.parent);
        Assert.Same(a.gameObject, espacios[1].G_EtiquetaAct);

        // Once the level is done, a drag should leave B where it is.
        lgm.B_IsLevelDone = true;
        b.SendMessage("OnMouseDrag");
        Assert.Same(espacios[0].transform, b.transform.parent);
    }

    [Fact]
    public void E3_los_comandos_dibujan_el_camino_y_avisan_al_salir_del_mapa()
    {
        EVRARIA_MAS3_RenderearLinea linea = null;
        GameObject aviso = null;
        Host.StartScene("EVRARIA_MAS3_Nivel1", () =>
        {
            Con<LineRenderer>("LineRender");
            aviso = new GameObject("Image_SalisteDelMapa");
            linea = Con<EVRARIA_MAS3_RenderearLinea>("Linea");
        });
        // The off-map warning is expected to be hidden half a second after the start.
        Host.Run(0.5f);
        Assert.False(aviso.activeSelf);
        var inicio = new Vector3(-8.55f, 0f, -5f);
        // Worked case: commands 1,1,2 from the start point. The line holds only the start at once,
        // one more point after 0.5 s and four after another 1.1 s, the last at x plus 4.32 and y
        // 1.9. It is no longer drawing after a further 0.5 s.
        linea.StartCoroutine(linea.AsignarPuntosALineRender(new[] { 1, 1, 2 }, 3, inicio));
        Assert.Equal(1, linea.line.positionCount);
        Host.Run(0.5f);
        Assert.Equal(2, linea.line.positionCount);
        Host.Run(1.1f);
        Assert.Equal(4, linea.line.positionCount);
        Assert.Equal(new Vector3(-8.55f + 4.32f, 1.9f, -5f), linea.line.GetPosition(3));
        Assert.False(aviso.activeSelf);
        Host.Run(0.5f);
        Assert.False(linea.rendereandoLinea);

        // Commands 1,3,3 leave the map, so the warning shows and the last point repeats the one
        // before it.
        linea.StartCoroutine(linea.AsignarPuntosALineRender(new[] { 1, 3, 3 }, 3, inicio));
        Host.Run(2f);
        Assert.True(aviso.activeSelf);
        Assert.Equal(linea.line.GetPosition(2), linea.line.GetPosition(3));
    }

    [Fact]
    public void E4_una_pieza_ocupa_el_espacio_libre_y_lo_libera_al_salir()
    {
        EVRARIA_RTA1_DragController pieza = null, pieza3 = null;
        EVRARIA_RTA1_Posicionador espacio = null, espacio3 = null;
        EVRARIA_RTA1_ManagerLvl2 lvl2 = null;
        EVRARIA_RTA1_ManagerLvl3 lvl3 = null;
        EVRARIA_RTA1_ContenedorUbicables contenedor = null;
        Host.StartScene("EVRARIA_RTA1_Nivel2", () =>
        {
            // The cast works because the stub gives every GameObject a RectTransform.
            var canvas = (RectTransform)new GameObject("Canvas").transform;
            canvas.sizeDelta = new Vector2(1920, 1080);
            lvl2 = Con<EVRARIA_RTA1_ManagerLvl2>("_ManagerLvl2");
            lvl3 = Con<EVRARIA_RTA1_ManagerLvl3>("_ManagerLvl3");
            lvl3.enviada = new[] { "", "" };
            espacio = Con<EVRARIA_RTA1_Posicionador>("EspacioMesa");
            espacio.nombreObjeto = "mesa";
            espacio3 = Con<EVRARIA_RTA1_Posicionador>("1");
            // Both slots are tagged drop, have colliders and sit under the canvas, with the mesa
            // slot at 300,200.
            foreach (var e in new[] { espacio, espacio3 }) { e.tag = "drop"; e.gameObject.AddComponent<BoxCollider2D>(); e.transform.SetParent(canvas); }
            espacio.transform.localPosition = new Vector3(300, 200, 0);
            pieza = Con<EVRARIA_RTA1_DragController>("Silla");
            pieza.nivel = 2;
            pieza3 = Con<EVRARIA_RTA1_DragController>("Lampara");
            pieza3.nivel = 3;
            foreach (var p in new[] { pieza, pieza3 }) { p.transform.SetParent(canvas); p.nombre = ""; }
            contenedor = Con<EVRARIA_RTA1_ContenedorUbicables>("Contenedor");
            contenedor.brillos.Add(Con<EVRARIA_RTA1_GlowController>("Brillo").gameObject);
            Con<EVRARIA_RTA1_ListaEstante>("Estante").Espacios.Add(espacio.gameObject);
        });
        Host.Run(0.2f);
        // After 0.2 s the glow is expected to have turned on z; apagarBrillos then hides it.
        Assert.True(contenedor.brillos[0].transform.eulerAngles.z > 0);
        contenedor.apagarBrillos();
        Assert.False(contenedor.brillos[0].activeSelf);

        // Worked case: with the canvas at the origin and unscaled, dragging from 0,0 to 120,80
        // puts the piece at local 120,80,0, scaled to escalaIntermedia.
        pieza.OnBeginDrag(new PointerEventData { position = new Vector2(0, 0) });
        pieza.OnDrag(new PointerEventData { position = new Vector2(120, 80) });
        Assert.Equal(new Vector3(120, 80, 0), pieza.transform.localPosition);
        Assert.Equal(pieza.escalaIntermedia, pieza.transform.localScale);
        pieza.SendMessage("OnTriggerStay2D", espacio.GetComponent<Collider2D>());
        pieza.OnEndDrag(null);
        // Ending the drag over the mesa slot snaps the piece onto it and marks the slot taken. It
        // also records the slot's name, its nombreObjeto and the piece's name on the level-2
        // manager.
        Assert.Equal(espacio.transform.position, pieza.transform.position);
        Assert.True(espacio.ocupado);
        Assert.Equal(("EspacioMesa", "mesa", "Silla"), (lvl2.enviadaPosicion, lvl2.enviadaObjeto, lvl2.enviadaArrastrable));
        // Touching and leaving another slot while placed must not free the mesa slot. Only leaving
        // that slot frees it and clears DropedObject.
        pieza.SendMessage("OnTriggerStay2D", espacio3.GetComponent<Collider2D>());
        pieza.SendMessage("OnTriggerExit2D", espacio3.GetComponent<Collider2D>());
        Assert.True(espacio.ocupado);

        pieza.SendMessage("OnTriggerExit2D", espacio.GetComponent<Collider2D>());
        Assert.False(espacio.ocupado);
        Assert.Null(pieza.DropedObject);

        // The level-3 piece on the slot named 1 fills entry 1 of enviada, and leaving the slot
        // blanks that entry again.
        pieza3.SendMessage("OnTriggerStay2D", espacio3.GetComponent<Collider2D>());
        pieza3.OnEndDrag(null);
        Assert.Equal(new[] { "", "Lampara" }, lvl3.enviada);
        pieza3.SendMessage("OnTriggerExit2D", espacio3.GetComponent<Collider2D>());
        Assert.Equal(new[] { "", "" }, lvl3.enviada);

        // Ending a drag with no slot sends the piece back to posInicial at escalaReducida.
        pieza.OnEndDrag(null);
        Assert.Equal(pieza.posInicial, pieza.transform.position);
        Assert.Equal(pieza.escalaReducida, pieza.transform.localScale);
    }

    [Fact]
    public void E5_las_diapositivas_avanzan_retroceden_y_apagan_los_extremos()
    {
        EVRARIA_RTA1_Concluyamos c = null;
        Host.StartScene("EVRARIA_RTA1_Concluyamos", () =>
        {
            c = Con<EVRARIA_RTA1_Concluyamos>("Concluyamos");
            // Three slides. Cablear then fills the other references, and the two button objects
            // get Button components.
            c.imagenes = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
            Cablear(c);
            c.btnAvanzar.AddComponent<Button>();
            c.btnRetroceder.AddComponent<Button>();
        });
        Host.Frame();
        // Worked case: back is off on slide 0. Two advances reach slide 2 and turn forward off,
        // and two steps back return to 0 with back off. With slide 2 removed, advancing turns back
        // on, and stepping back turns forward on.
        Assert.False(c.btnRetroceder.GetComponent<Button>().interactable);
        c.avanzar();
        Assert.Same(c.imagenes[1], c.diapo.sprite);
        Assert.True(c.btnRetroceder.GetComponent<Button>().interactable);
        c.avanzar();
        Assert.Same(c.imagenes[2], c.diapo.sprite);
        Assert.False(c.btnAvanzar.GetComponent<Button>().interactable);
        c.retroceder();
        c.retroceder();
        Assert.Same(c.imagenes[0], c.diapo.sprite);
        Assert.False(c.btnRetroceder.GetComponent<Button>().interactable);
        c.imagenes.RemoveAt(2);
        c.avanzar();
        Assert.True(c.btnRetroceder.GetComponent<Button>().interactable);
        c.retroceder();
        Assert.True(c.btnAvanzar.GetComponent<Button>().interactable);
    }

    [Fact]
    public void E6_rotar_el_circulo_gira_los_objetos_y_avisa()
    {
        EVRARIA_RTA_RotarCirculo circulo = null;
        Host.StartScene("EVRARIA_RTA2_Nivel", () =>
        {
            circulo = Con<EVRARIA_RTA_RotarCirculo>("Circulo");
            Cablear(circulo, 2);
            // Two objects from Cablear, to be turned to 45 degrees on z.
            circulo.AnguloEnZAlQueRotar = 45f;
            Con<EVRARIA_RTA2_BotonRojo>("BotonRojo");
        });
        int avisos = 0;
        // Mostrar is static, so here it counts warnings, and it is reset in finally to keep it
        // from leaking into other tests.
        EVRARIA_RTA_RotarCirculo.Mostrar = () => avisos++;
        try
        {
            circulo.RotarObjetos();
            // Each object should read 45 on local z to three decimal places, the static offset on
            // BotonRojo should be 45, and one warning should be shown.
            Assert.All((Transform[])Campo(circulo, "objetosARotar"), t => Assert.Equal(45f, t.localEulerAngles.z, 3));
            Assert.Equal(45f, EVRARIA_RTA2_BotonRojo.desfaseSegunRot);
            Assert.Equal(1, avisos);
        }
        finally { EVRARIA_RTA_RotarCirculo.Mostrar = null; }
    }
}
