// Jobs D1-D8: the MEDIA activities (animation player, MAS3 menu, MAS4 storyboards, probability
// tree, label paths and fractions, MAS5 card draw and story pages).
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests of the MEDIA activities: the animation player, the MAS3 menu, the MAS4 stories, tree and
/// path levels, fractions, and the MAS5 card draws and story pages.
/// </summary>
public class MediaTests : Escena
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this constructor resets these static fields
    /// before every test. Otherwise nodes, selections and open states would carry over between
    /// tests.
    /// </summary>
    public MediaTests()
    {
        MEDIA_MAS4_GameController.nodosTotales.Clear();
        MEDIA_MAS4_Nodo.nodoSeleccionado = -1;
        MEDIA_MAS4_Nodo.eligiendoEtiqueta = false;
        MEDIA_MAS4_RecuadroCamino.eligiendoCamino = false;
        MEDIA_MAS4_AbrirCerrarEtiquetarCamino.fondoEtiquetaAbierto = false;
    }

    [Fact]
    public void D1_el_reproductor_pausa_sigue_y_adelanta_o_retrocede()
    {
        RTA_MEDIA2_SistemGM gm = null;
        Host.StartScene("RTA_MEDIA2_Sistematizacion", () => { gm = Con<RTA_MEDIA2_SistemGM>("Sistem"); gm.gameObject.AddComponent<Animator>(); });
        Host.Frame();
        var anim = gm.An_ThisAnimator;
        // The animator stays disabled until Play, which enables it at speed 0.45.
        Assert.False(anim.enabled);
        gm.Play();
        Assert.True(anim.enabled);
        Assert.Equal(0.45f, anim.speed);
        anim.normalizedTime = 0.3f;
        // Adelantar moves SistemAnim forward by 0.1 of normalized time, here 0.3 to 0.4. Two
        // Retroceder calls then step back to 0.2.
        gm.Adelantar();
        Assert.Equal(("SistemAnim", 0.4f), (anim.currentState, anim.normalizedTime));
        gm.Retroceder();
        gm.Retroceder();
        Assert.Equal(0.2f, anim.normalizedTime, 4);
        // A time past the end is treated as 1 before stepping back, so 1.5 gives 0.9.
        anim.normalizedTime = 1.5f;
        gm.Retroceder();
        Assert.Equal(0.9f, anim.normalizedTime, 4);
        gm.Pause();
        Assert.False(anim.enabled);
    }

    [Fact]
    public void D2_el_menu_muestra_concluyamos_y_comienza_la_animacion()
    {
        MEDIA_MAS3_GMMenu menu = null;
        Host.StartScene("MEDIA_MAS3_Menu", () => { menu = Con<MEDIA_MAS3_GMMenu>("Menu"); menu.gameObject.AddComponent<ChangeScene>(); Cablear(menu); });
        Host.Frame();
        // At start the menu and the loading canvas are shown and the conclusions panel is hidden.
        // The loading canvas turns off after two seconds.
        Assert.True(menu.G_Menu.activeSelf && menu.G_LoadCanvas.activeSelf);
        Assert.False(menu.G_Concluyamos.activeSelf);
        Host.Run(2f);
        Assert.False(menu.G_LoadCanvas.activeSelf);
        menu.GoConcluyamos();
        Assert.True(menu.G_Concluyamos.activeSelf);
        Assert.False(menu.G_Menu.activeSelf);
        // NextAnim moves the conclusions animator to state "1".
        menu.NextAnim();
        Assert.Equal("1", menu.An_Concluyamos.currentState);
        menu.GoMenu();
        Assert.True(menu.G_Menu.activeSelf);
        // Comenzar loads the animation scene on the next frame.
        menu.Comenzar();
        Host.Frame();
        Assert.Equal("MEDIA_MAS3_Anim", Host.LoadedScenes.Last());
    }

    /// <summary>
    /// Builds zero-padded names: Nombres("x_", 3) gives x_01, x_02 and x_03.
    /// </summary>
    static IEnumerable<string> Nombres(string prefijo, int hasta) => Enumerable.Range(1, hasta).Select(i => prefijo + i.ToString("00"));

    [Fact]
    public void D3_la_historia_del_nivel_2_llega_a_su_cuadro_25_y_los_ayudantes_actuan()
    {
        MEDIA_MAS4_Nivel2_AnimInicial historia = null;
        MEDIA_MAS4_EscaladorDeTextoSegunSizeCamara escalador = null;
        GameObject carga = null;
        // Objects the story looks up by name: ten fixed ones, seven maze images, five Alice texts
        // and ten caterpillar texts.
        var nombres = new[] { "Image_Alice", "Image_CuadroTextoAlicia", "Image_CuadroTextoOruga", "Image_Oruga", "Image_arbol_01", "Image_cuadroTextoGestion",
            "Image_fondoBlanco", "Image_fondoOscuro", "Image_iconoGestionClase", "texto_gestionDeClase_01" }
            .Concat(Nombres("Image_laberinto_", 7)).Concat(Nombres("texto_alicia_", 5)).Concat(Nombres("texto_oruga_", 10));
        Host.StartScene("MEDIA_MAS4_Nivel2", () =>
        {
            foreach (string n in nombres) new GameObject(n);
            historia = Con<MEDIA_MAS4_Nivel2_AnimInicial>("Historia");
            Cablear(historia);
            carga = Con<MEDIA_MAS4_ApagarCanvasCarga>("CanvasCarga").gameObject;
            Con<Camera>("MAS_Camera");
            escalador = Con<MEDIA_MAS4_EscaladorDeTextoSegunSizeCamara>("Escalador");
            Cablear(escalador, 2);
        });
        Host.Run(0.5f);
        // The story groups its objects into 25 screens. GameObject.Find only returns active
        // objects, so these checks show which text is on screen.
        Assert.Equal(25, historia.objs.Count);
        Assert.True(GameObject.Find("texto_oruga_01"));
        Assert.False(GameObject.Find("texto_alicia_01"));
        historia.SiguienteAnteriorPantalla(true);
        Assert.True(GameObject.Find("texto_alicia_01"));
        Assert.False(GameObject.Find("texto_oruga_01"));
        historia.SiguienteAnteriorPantalla(false);
        Assert.True(GameObject.Find("texto_oruga_01"));
        // After one step forward and one back, the story is at screen 0. Twenty-four steps forward
        // reach parteActual 24, the last screen, with all its objects active. One more step closes
        // the story.
        for (int i = 0; i < 24; i++) historia.SiguienteAnteriorPantalla(true);
        Assert.Equal(24, historia.parteActual);
        Assert.True(historia.objs[24].All(o => o.activeSelf));
        historia.SiguienteAnteriorPantalla(true);
        Assert.False(historia.gameObject.activeSelf);

        // The expected size is 1920 / 42 in integer division, which is 45.
        Assert.Equal(1920 / 42, ((TMP_Text[])Campo(escalador, "textosConcluyamos"))[0].fontSize);
        Assert.True(carga.activeSelf);
        Host.Run(1.6f);
        Assert.False(carga.activeSelf);

        // Each call toggles the static eligiendoCamino, first on and then off.
        var abrir = Con<MEDIA_MAS4_AbrirCerrarEtiquetarCamino>("Abrir");
        Cablear(abrir);
        abrir.AbrirCerrarEtiquetadoCamino();
        Assert.True(MEDIA_MAS4_RecuadroCamino.eligiendoCamino);
        abrir.AbrirCerrarEtiquetadoCamino();
        Assert.False(MEDIA_MAS4_RecuadroCamino.eligiendoCamino);
    }

    // The tree scene: the three first nodes, the node and branch templates and the answer reader.
    MEDIA_MAS4_GameController gc;
    MEDIA_MAS4_LeerRespuesta lector;
    /// <summary>
    /// Maps the breadth-first index of each node to its object. The tree tests fill it as children
    /// are spawned.
    /// </summary>
    readonly Dictionary<int, MEDIA_MAS4_Nodo> nodo = new Dictionary<int, MEDIA_MAS4_Nodo>();

    /// <summary>
    /// Makes a node with its own SpriteRenderer and a child "Lugar" renderer. That child is
    /// GetChild(0), which later shows the place sprite.
    /// </summary>
    static MEDIA_MAS4_Nodo Nodo(string nombre, Vector3 posicion, int profundidad, int id)
    {
        var n = Con<MEDIA_MAS4_Nodo>(nombre);
        n.gameObject.AddComponent<SpriteRenderer>();
        Con<SpriteRenderer>("Lugar").transform.SetParent(n.transform);
        n.transform.position = posicion;
        (n.profundidad, n.identificadorNodo) = (profundidad, id);
        return n;
    }

    void Arbol()
    {
        Host.StartScene("MEDIA_MAS4_Nivel1", () =>
        {
            gc = Con<MEDIA_MAS4_GameController>("GameController");
            Cablear(gc, 9);
            new GameObject("parent_objetos");
            // The template node is placed at y -20 with depth and id -1, apart from the real tree.
            Nodo("Nodo_paraUsarDeInstancia", new Vector3(0, -20, 0), -1, -1);
            // The root, labelled with place 0, and its two depth-1 children are built by hand and
            // linked.
            nodo[0] = Nodo("Nodo_0", new Vector3(0.373f, 0, 0), 0, 0);
            nodo[0].etiquetaLugarNodo = 0;
            nodo[1] = Nodo("Nodo_1", new Vector3(2.093f, 1, 0), 1, 1);
            nodo[2] = Nodo("Nodo_2", new Vector3(2.093f, -1, 0), 1, 2);
            nodo[0].nodosDelNodo.AddRange(new[] { nodo[1], nodo[2] });
            var ramas = Con<MEDIA_MAS4_Ramas>("MEDIA_MAS4_Obj_GameManager");
            ramas.ramas = Enumerable.Range(0, 5).Select(i => new GameObject("Rama" + i)).ToArray();
            lector = Con<MEDIA_MAS4_LeerRespuesta>("Lector");
            Cablear(lector);
            Con<ChangeScene>("sceneManager");
        });
        Host.Run(0.6f);
    }

    /// <summary>
    /// Selecting a node simulates a click by sending OnMouseDown to it.
    /// </summary>
    void Seleccionar(int i) => nodo[i].SendMessage("OnMouseDown");

    // The expected tree, breadth first: how many children each node has and the place it names.
    static readonly int[] Hijos = { 2, 2, 2, 1, 2, 2, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// Hijos sums to 18 children plus the root, which makes the 19 nodes asserted in D4. Lugares
    /// gives the place label for each index, and the root keeps 0.
    /// </summary>
    static readonly int[] Lugares = { 0, 1, 3, 2, 4, 4, 6, 5, 5, 7, 5, 7, 7, 8, 8, 8, 8, 8, 8 };

    /// <summary>
    /// Validates, waits 0.2 seconds for the message animation and returns its current state.
    /// </summary>
    string MensajeTrasValidar()
    {
        lector.Validar();
        Host.Run(0.2f);
        return ((Animator)Campo(lector, "animMensajesRespuesta")).currentState;
    }

    [Fact]
    public void D4_el_arbol_esperado_se_acepta_y_los_errores_tienen_su_mensaje()
    {
        Arbol();
        // Nodes 0 to 2 already exist, so new children are numbered from 3. Parents are visited in
        // index order, which gives node 1 the children 3 and 4, node 2 the children 5 and 6, node
        // 7 the child 13, and so on.
        int siguiente = 3;
        for (int i = 1; i < Hijos.Length; i++)
            if (Hijos[i] > 0)
            {
                Seleccionar(i);
                gc.NodoDesdeDondeSpawnear(Hijos[i]);
                foreach (var hijo in nodo[i].nodosDelNodo) nodo[siguiente++] = hijo;
            }
        Assert.Equal(19, MEDIA_MAS4_GameController.nodosTotales.Count);
        // Each non-root node gets its expected place label.
        for (int i = 1; i < Lugares.Length; i++)
        {
            Seleccionar(i);
            gc.EtiquetarNodo(Lugares[i]);
        }
        // The last node shows place sprite 8 and its renderer turns green.
        Assert.Same(((Sprite[])Campo(gc, "spritesLugares"))[8], nodo[18].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Color.green, nodo[18].GetComponent<SpriteRenderer>().color);

        // Relabelling leaf 13, the child of node 7, with place 7 gives the paths message.
        Seleccionar(13);
        gc.EtiquetarNodo(7);
        Assert.Equal("Anim_TusCaminosNoCumplen", MensajeTrasValidar());

        // Deleting below node 7 destroys node 13. The count drops to 18, and validation now
        // reports the representation message.
        Seleccionar(7);
        gc.NodoDesdeDondeBorrar();
        Host.Run(0.2f);
        Assert.Empty(nodo[7].nodosDelNodo);
        Assert.False(nodo[13]);
        Assert.Equal(18, MEDIA_MAS4_GameController.nodosTotales.Count);
        Assert.Equal("Anim_RevisaTuRepresentacion", MensajeTrasValidar());

        // Node 7 gets a new child, which takes index 13 and is labelled 8. Validation then accepts
        // the tree, hides the validate button and shows continue after two seconds.
        // SetearContinuar loads part 2.
        Seleccionar(7);
        gc.NodoDesdeDondeSpawnear(1);
        nodo[13] = nodo[7].nodosDelNodo[0];
        Seleccionar(13);
        gc.EtiquetarNodo(8);
        Assert.Equal("Anim_MuyBien_AhoraAyuda", MensajeTrasValidar());
        Assert.False(lector.btn_validar.activeSelf);
        Host.Run(2f);
        Assert.True(lector.btn_continuar.activeSelf);
        lector.SetearContinuar();
        Host.Frame();
        Assert.Equal("MEDIA_MAS4_Nivel1_parte2", Host.LoadedScenes.Last());
    }

    [Fact]
    public void D5_los_seis_recuadros_bien_etiquetados_vuelven_al_menu()
    {
        MEDIA_MAS4_Nivel1_parte2_GameController gc2 = null;
        MEDIA_MAS4_RecuadroCamino[] recuadros = null;
        Host.StartScene("MEDIA_MAS4_Nivel1_parte2", () =>
        {
            gc2 = Con<MEDIA_MAS4_Nivel1_parte2_GameController>("MEDIA_MAS4_Nivel1_parte2_GameController");
            // Each box has a selection child at index 0 and a path child at index 1.
            recuadros = Enumerable.Range(0, 6).Select(i =>
            {
                var r = Con<MEDIA_MAS4_RecuadroCamino>("Recuadro" + i);
                r.indexRecuadro = i;
                r.spriteRecuadroSeleccionado = new Sprite();
                Con<SpriteRenderer>("Seleccion").transform.SetParent(r.transform);
                Con<SpriteRenderer>("Camino").transform.SetParent(r.transform);
                return r;
            }).ToArray();
            gc2.recuadrosRespuesta = recuadros.Select(r => r.gameObject).ToArray();
            Cablear(gc2, 6);
            Con<ChangeScene>("sceneManager");
        });
        Host.Run(0.5f);
        void Etiquetar(int recuadro, int camino)
        {
            recuadros[recuadro].SendMessage("OnMouseDown");
            gc2.EtiquetarCuadroSelccionado(camino);
        }
        // The expected path for each box. Box 2 is first given 4 so the first validation fails.
        int[] respuesta = { 0, 3, 2, 4, 5, 1 };
        for (int i = 0; i < 6; i++) Etiquetar(i, i == 2 ? 4 : respuesta[i]);
        // Box 5, clicked last, shows its highlight while box 0 no longer does. Its path child
        // shows path sprite 1.
        Assert.True(recuadros[5].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(recuadros[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.Same(gc2.spritesCaminos[1], recuadros[5].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite);
        var anim = (Animator)Campo(gc2, "animMensajeRespuesta");
        gc2.Validarrespuesta();
        Assert.Equal("Anim_IntentaloDeNuevo", anim.currentState);
        // Correcting box 2 to path 2 gives MuyBien. After 1.1 seconds the main menu is loaded.
        Etiquetar(2, 2);
        gc2.Validarrespuesta();
        Assert.Equal("Anim_MuyBien", anim.currentState);
        Host.Run(1.1f);
        Assert.Equal("MEDIA_MAS4_MainMenu", Host.LoadedScenes.Last());
    }

    [Fact]
    public void D6_nueve_fracciones_iguales_a_un_medio_y_un_1_abren_el_final()
    {
        MEDIA_MAS4_Nivel2_GameManager gm = null;
        Host.StartScene("MEDIA_MAS4_Nivel2", () => { gm = Con<MEDIA_MAS4_Nivel2_GameManager>("GameManager"); Cablear(gm); });
        var canvasFinal = (GameObject)Campo(gm, "canvasAnimFinal");
        canvasFinal.SetActive(false);
        var anim = (Animator)Campo(gm, "anim");
        // The first two characters are the fraction number and the rest is the field. For example,
        // "01_inputField_1" becomes fraccion_01_01_inputField_1 for the numerator and
        // fraccion_01_02_inputField_1 for the denominator.
        string[] campos = { "01_inputField_1", "01_inputField_2", "02_inputField_2", "01_inputField_3", "02_inputField_3", "03_inputField_3", "01_inputField_4", "02_inputField_4", "03_inputField_4" };
        for (int i = 0; i < 9; i++)
        {
            var numerador = new GameObject("fraccion_" + campos[i].Substring(0, 2) + "_01_" + campos[i].Substring(3), typeof(InputField));
            numerador.GetComponent<InputField>().text = (i + 1).ToString();
            gm.CambiarNumerador(numerador);
            var denominador = new GameObject("fraccion_" + campos[i].Substring(0, 2) + "_02_" + campos[i].Substring(3), typeof(InputField));
            // Numerator i+1 over denominator 2(i+1) is always one half, except at index 4, where
            // 5/11 makes the first validation fail.
            denominador.GetComponent<InputField>().text = (i == 4 ? 11 : 2 * (i + 1)).ToString();
            gm.CambiarDenominador(denominador);
        }
        var ultima = new GameObject("ultima", typeof(InputField));
        ultima.GetComponent<InputField>().text = "1";
        gm.CambiarValorUltimaFraccion(ultima);
        gm.Validar();
        Assert.Equal("Anim_IntentaloDeNuevo", anim.currentState);

        // With the denominator set to 10 the fraction is 5/10, but validating right away still
        // shows the retry message. After 3.1 seconds the next validation gives MuyBien, and 2.1
        // seconds later the final canvas opens.
        gm.fraccionesRespuesta[4].denominador = 10;
        gm.Validar();
        Assert.Equal("Anim_IntentaloDeNuevo", anim.currentState);
        Host.Run(3.1f);
        gm.Validar();
        Assert.Equal("Anim_MuyBien", anim.currentState);
        Host.Run(2.1f);
        Assert.True(canvasFinal.activeSelf);
    }

    /// <summary>
    /// Starts level 1, or level 2 with the story component, together with the two result labels
    /// found by name. The story's textosObjetos gets six empty slots.
    /// </summary>
    MEDIA_MAS5_Nivel1Manager Cartas(bool conHistoria)
    {
        MEDIA_MAS5_Nivel1Manager cartas = null;
        Host.StartScene("MEDIA_MAS5_Nivel" + (conHistoria ? 2 : 1), () =>
        {
            Con<Text>("Text_Resultados_Alicia");
            Con<Text>("Text_Resultados_Sombrerero");
            cartas = Con<MEDIA_MAS5_Nivel1Manager>("Cartas");
            Cablear(cartas);
            if (!conHistoria) return;
            var historia = cartas.gameObject.AddComponent<MEDIA_MAS5_Nivel2_Animacion>();
            Poner(historia, "textosObjetos", new GameObject[6]);
            Cablear(historia);
        });
        Host.Frame();
        return cartas;
    }

    [Fact]
    public void D7_cada_extraccion_suma_una_ficha_hasta_30_y_la_nueva_secuencia_las_limpia()
    {
        var cartas = Cartas(false);
        Text alicia = GameObject.Find("Text_Resultados_Alicia").GetComponent<Text>(), sombrerero = GameObject.Find("Text_Resultados_Sombrerero").GetComponent<Text>();
        // Two draws in a row add one token in total between the two labels.
        cartas.ExtraerCarta();
        cartas.ExtraerCarta();
        Assert.Equal(1, int.Parse(alicia.text) + int.Parse(sombrerero.text));
        // Forty draws spaced 0.35 seconds apart stop at 30 tokens, counted both in the labels and
        // under parentFichas.
        for (int i = 0; i < 40; i++) { cartas.ExtraerCarta(); Host.Run(0.35f); }
        Assert.Equal(30, int.Parse(alicia.text) + int.Parse(sombrerero.text));
        var fichas = (Transform)Campo(cartas, "parentFichas");
        Assert.Equal(30, fichas.childCount);
        Assert.Equal("AnimSacarCarta", ((Animator)Campo(cartas, "animCartas")).currentState);
        // NuevaSecuencia removes the tokens by the next frame, sets both labels to 0 and clears
        // the right card sprite.
        cartas.NuevaSecuencia();
        Host.Frame();
        Assert.Equal(0, fichas.childCount);
        Assert.Equal(("0", "0"), (alicia.text, sombrerero.text));
        Assert.Null(((SpriteRenderer)Campo(cartas, "sprRenderCartaDerecha")).sprite);
    }

    [Fact]
    public void D8_las_paginas_avanzan_retroceden_y_siguiente_limpia_las_fichas()
    {
        MEDIA_MAS5_Nivel1_Animacion pagina1 = null;
        Host.StartScene("MEDIA_MAS5_Nivel1", () =>
        {
            pagina1 = Con<MEDIA_MAS5_Nivel1_Animacion>("Animacion");
            Cablear(pagina1);
            Con<MEDIA_MAS5_ApagarCanvasCarga>("CanvasCarga");
        });
        var textos1 = (GameObject[])Campo(pagina1, "textosObjetos");
        // Two steps forward show text 2, hide text 1 and show the class icon. One step back shows
        // text 1 again.
        pagina1.SiguienteAnteriorImagenAnimacion(true);
        pagina1.SiguienteAnteriorImagenAnimacion(true);
        Assert.True(textos1[2].activeSelf && !textos1[1].activeSelf);
        Assert.True(((GameObject)Campo(pagina1, "iconoGestionDeClase")).activeSelf);
        pagina1.SiguienteAnteriorImagenAnimacion(false);
        Assert.True(textos1[1].activeSelf);
        // After 2.1 seconds the loading canvas is no longer found as an active object.
        Host.Run(2.1f);
        Assert.False(GameObject.Find("CanvasCarga"));

        Host.Reset();
        Host.DataPath = data;
        var cartas = Cartas(true);
        var pagina2 = cartas.GetComponent<MEDIA_MAS5_Nivel2_Animacion>();
        for (int i = 0; i < 3; i++) { cartas.ExtraerCarta(); Host.Run(0.35f); }
        var fichas = (Transform)Campo(cartas, "parentFichas");
        Assert.Equal(3, fichas.childCount);
        var canvas = (GameObject)Campo(pagina2, "canvasAnimacion");
        // Four steps forward close the story canvas. BtnSiguiente then removes the three tokens by
        // the next frame and reopens the canvas at text 4. One more step moves to text 5.
        for (int i = 0; i < 4; i++) pagina2.SiguienteAnteriorImagenAnimacion(true);
        Assert.False(canvas.activeSelf);

        pagina2.BtnSiguiente();
        Host.Frame();
        Assert.Equal(0, fichas.childCount);
        Assert.True(canvas.activeSelf);
        var textos2 = (GameObject[])Campo(pagina2, "textosObjetos");
        Assert.True(textos2[4].activeSelf);
        pagina2.SiguienteAnteriorImagenAnimacion(true);
        Assert.True(textos2[5].activeSelf && !textos2[4].activeSelf);
    }
}
