// Jobs M2a-M2d: the SND MAS2 activity (paying at places on a city map).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Niveles = SND_MAS2_GameManager.Niveles;

/// <summary>
/// Drives the MAS2 scenes through Host. Most tests build the city map with Mapa and then pay at
/// places through the IrA, Tocar and Escribir helpers.
/// </summary>
public class SndMas2Tests : Escena
{
    /// <summary>
    /// Denominations in tablet order. Index i is the ValorLatino value i and route number i+1, and
    /// it also names the paid-money prefab. Tocar finds a denomination's index by its text.
    /// </summary>
    static readonly string[] Valores = { "1", "10", "100", "1000", "10000" };
    /// <summary>
    /// Set by Mapa and read by the helpers and assertions of the same test.
    /// </summary>
    SND_MAS2_GameManager gm;
    SND_MAS2_Latinos[] latinos;
    InputField[] entradas;
    GameObject personaje, botonesLugar;
    Animator buenaMala;

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the shared static state before
    /// every test. Without it, an earlier test's character choice, level or movement lock would
    /// carry over.
    /// </summary>
    public SndMas2Tests()
    {
        SND_MAS2_ControllerPersonajeElegido.personajeElegido = 0;
        SND_MAS2_ControllerPersonajeElegido.personajesYaFueronElegidos = false;
        SND_MAS2_GameManager.nivelActual = Niveles.SinSetear;
        SND_MAS2_MovimientoEnMapa.puedoMoverme = true;
    }

    [Fact]
    public void M2a_la_introduccion_avanza_y_elegir_la_nena_muestra_el_menu()
    {
        SND_MAS2_AnimIntroduccion intro = null;
        SND_MAS2_ControllerPersonajeElegido eleccion = null;
        GameObject cuadro = null, botones = null, seleccion = null, carga = null;
        Host.StartScene("SND_MAS2_MainMenu", () =>
        {
            Con<Animator>("Canvas_Introduccion");
            cuadro = new GameObject("Image_cuadroSeleccionPersonaje");
            botones = new GameObject("Canvas_btns_Introduccion");
            intro = Con<SND_MAS2_AnimIntroduccion>("Intro");
            intro.CanvasIntro = new GameObject("CanvasIntro");
            seleccion = new GameObject("Canvas_SeleccionPersonaje");
            eleccion = Con<SND_MAS2_ControllerPersonajeElegido>("Eleccion");
            Cablear(eleccion);
            ((GameObject)Campo(eleccion, "imagenLogo")).SetActive(false);
            ((GameObject)Campo(eleccion, "canvasUI")).SetActive(false);
            carga = Con<SND_MAS2_CanvasCarga>("CanvasCarga").gameObject;
        });
        // After one frame the character frame is hidden and the intro animator has speed 0. The
        // intro does not play until ActivarAnimacion.
        Host.Frame();
        var animador = GameObject.Find("Canvas_Introduccion").GetComponent<Animator>();
        Assert.False(cuadro.activeSelf);
        Assert.Equal(0f, animador.speed);
        intro.ActivarAnimacion();
        // Each step jumps the intro to a fixed normalized time. The first step lands at 0.4, and
        // one step forward then one back returns to 0.4.
        intro.IrAPantallaSiguienteEnLaAnimacion();
        Assert.Equal(("AnimIntroduccion", 0.4f), (animador.currentState, animador.normalizedTime));
        intro.IrAPantallaSiguienteEnLaAnimacion();
        intro.IrAPantallaAnteriorEnLaAnimacion();
        Assert.Equal(0.4f, animador.normalizedTime, 3);
        intro.IrAPantallaSiguienteEnLaAnimacion();
        // Past the last screen, the character frame shows and both the intro buttons and the intro
        // canvas are hidden.
        intro.IrAPantallaSiguienteEnLaAnimacion();
        Assert.True(cuadro.activeSelf);
        Assert.False(botones.activeSelf || intro.CanvasIntro.activeSelf);

        // The choice is kept in a static field. The selection canvas stays up at 0.2 s and is gone
        // by 0.35 s, and then the loading canvas shows for about 2 s.
        eleccion.ElegirPersonaje(2);
        Assert.Equal(2, SND_MAS2_ControllerPersonajeElegido.personajeElegido);
        Host.Run(0.2f);
        Assert.True(seleccion.activeSelf);
        Host.Run(0.15f);
        Assert.False(seleccion.activeSelf);
        Assert.True(GameObject.Find("imagenLogo") && GameObject.Find("canvasUI"));
        Assert.True(carga.activeSelf);
        Host.Run(2f);
        Assert.False(carga.activeSelf);

        var info = Con<SND_MAS2_BotonesInfo>("Info");
        Cablear(info);
        // MostrarInfo writes the given text unchanged into txt.
        info.MostrarInfo("Nivel 1");
        Assert.Equal("Nivel 1", ((Text)Campo(info, "txt")).text);
        // Created outside Build so it already exists when the skip component is built. The
        // component must switch objetosAApagar off and objetosAPrender on.
        var apagar = new GameObject("Intro");
        GameObject menu = null;
        Host.Build(() =>
        {
            menu = new GameObject("Menu");
            menu.SetActive(false);
            var saltar = Con<SND_MAS2_CheckSaltarseAnimContexto>("Saltar");
            Poner(saltar, "objetosAApagar", new[] { apagar });
            Poner(saltar, "objetosAPrender", new[] { menu });
        });
        Assert.False(apagar.activeSelf);
        Assert.True(menu.activeSelf);
    }

    // The city map scene as the editor holds it: the payment tablet with its five denominations,
    // the places of each level, the character and the routes that paid money follows.
    void Mapa(Niveles nivel)
    {
        // Set before the scene is built. With personajeElegido 1, M2b expects the boy sprite on
        // the character.
        SND_MAS2_GameManager.nivelActual = nivel;
        SND_MAS2_ControllerPersonajeElegido.personajeElegido = 1;
        // One prefab for each denomination, each carrying a BezierFollow. M2c finds its "(Clone)"
        // after a payment and follows it along its route.
        var prefabs = Valores.Select(v =>
        {
            var dinero = new GameObject(v + "Latinos_pagado_prefab");
            dinero.AddComponent<SND_MAS2_BezierFollow>();
            return Host.Prefab(v + "Latinos_pagado_prefab", dinero);
        }).ToArray();
        Host.StartScene("SND_MAS2_MapaCiudad", () =>
        {
            // Each sign object holds a Text child named after it with the suffix "Texto". M2b
            // reads the place name from that child.
            foreach (string n in new[] { "Image_Letrero_Lugar", "Image_Texto_Ingame" })
                Con<Text>(n + "Texto").transform.SetParent(new GameObject(n).transform);
            var tablet = new GameObject("Tablet");
            latinos = new SND_MAS2_Latinos[5];
            entradas = new InputField[5];
            // Child order matters. Cara is child 0 of each denomination, and Cantidad is child 1
            // of Cara, which is what Cantidades reads.
            for (int i = 0; i < 5; i++)
            {
                latinos[i] = Con<SND_MAS2_Latinos>(Valores[i] + "Latinos");
                latinos[i].miValorEnLatinos = (SND_MAS2_Latinos.ValorLatino)i;
                latinos[i].numeroRuta = i + 1;
                latinos[i].gameObject.AddComponent<BoxCollider>();
                latinos[i].transform.SetParent(tablet.transform);
                var cara = new GameObject("Cara").transform;
                cara.SetParent(latinos[i].transform);
                new GameObject("Imagen").transform.SetParent(cara);
                Con<Text>("Cantidad").transform.SetParent(cara);
                entradas[i] = Con<InputField>("Entrada");
                entradas[i].transform.SetParent(cara);
            }
            Con<Text>("txt_dineroQueEstoyPagando");
            Con<Text>("txt_dineroQueMePidenPagar");
            new GameObject("icono_geolocalizacion");
            Con<Image>("Image_nivelActual");
            var mapa = Con<SND_MAS2_CanvasSeleccionLugar>("Canvas_Mapa");
            mapa.gameObject.AddComponent<Animator>();
            new GameObject("Fondo").transform.SetParent(mapa.transform);
            var panel = new GameObject("Panel").transform;
            panel.SetParent(mapa.transform);
            new GameObject("Titulo").transform.SetParent(panel);
            botonesLugar = new GameObject("BotonesLugar");
            botonesLugar.transform.SetParent(panel);
            // Tagged so the level positions can be found. Each Lugares group starts at z 30, and
            // M2b expects the current level's group at (0, 8, 0) once the scene is set up.
            var posiciones = new GameObject("Posiciones") { tag = "PosicionesNiveles" };
            var npcs = new GameObject("SND_MAS2_Personajes");
            for (int n = 1; n <= 3; n++)
            {
                var grupo = new GameObject("Nivel" + n);
                grupo.transform.SetParent(botonesLugar.transform);
                // The button groups start inactive. Level 1 must show only its own group.
                grupo.SetActive(false);
                var lugares = new GameObject("Lugares" + n).transform;
                lugares.SetParent(posiciones.transform);
                lugares.localPosition = new Vector3(0, 8, 30);
                var gente = new GameObject("Npc" + n).transform;
                gente.SetParent(npcs.transform);
                for (int l = 1; l <= 7; l++)
                {
                    var destino = Con<SND_MAS2_DestinosMapa>("N" + n + "_L" + l);
                    // The private destino field is set to the enum member named like the object,
                    // for example "N1_L6". Enum.Parse throws if the name is not a member of that
                    // enum.
                    var campo = destino.GetType().GetField("destino", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    campo.SetValue(destino, Enum.Parse(campo.FieldType, destino.name));
                    destino.transform.SetParent(lugares, false);
                    // Places in a level lie 3 units apart in x, and z equals the level number.
                    destino.transform.localPosition = new Vector3(l * 3, 0, n);
                    new GameObject("Npc" + l).transform.SetParent(gente);
                }
            }
            // Five routes, one per denomination. Each has points Punto0 to Punto3 at (r, p, 0).
            // The points are created at the root and then found by name and attached to the route.
            // M2c expects money to end at child 3.
            for (int r = 1; r <= 5; r++)
            {
                var ruta = Con<SND_MAS2_Route>("Ruta_" + r);
                for (int p = 0; p < 4; p++) new GameObject("Punto" + p).transform.localPosition = new Vector3(r, p, 0);
                ruta.transform.localPosition = Vector3.zero;
                for (int p = 0; p < 4; p++) GameObject.Find("Punto" + p).transform.SetParent(ruta.transform);
            }
            personaje = new GameObject("Personaje");
            // A speed of 20 lets the walk to a place finish inside IrA's 5-second wait.
            personaje.AddComponent<NavMeshAgent>().speed = 20f;
            personaje.AddComponent<SND_MAS2_MovimientoEnMapa>();
            gm = Con<SND_MAS2_GameManager>("GameManager");
            gm.latinosDelJuego = latinos;
            gm.inputsTextoNivel3 = entradas.Select(e => e.gameObject).ToArray();
            gm.collidersLatinos = latinos.Select(l => l.GetComponent<BoxCollider>()).ToArray();
            Poner(gm, "objetosPertenecientesAlInGame", new[] { tablet });
            Cablear(gm);
            buenaMala = (Animator)Campo(gm, "animBuenaMala");
        });
        // Runs half a second so the map is set up before the test acts.
        Host.Run(0.5f);
    }

    /// <summary>
    /// Reads the price asked at the current place. Before arrival it reads 100000, which IrA waits
    /// to see change.
    /// </summary>
    int Precio => (int)Campo(gm, "DineroQueMePidenPagar");
    /// <summary>
    /// Joins the shown counts in denomination order, from 1 up to 10000.
    /// </summary>
    string Cantidades => string.Join(",", latinos.Select(l => l.transform.GetChild(0).GetChild(1).GetComponent<Text>().text));

    void IrA(string lugar)
    {
        // Sends the character to the named place and waits up to 5 s for its price to be set.
        GameObject.Find(lugar).GetComponent<SND_MAS2_DestinosMapa>().SetearLugarAlQueIr();
        Assert.True(Host.RunUntil(() => Precio != 100000, 5f));
    }

    void Tocar(int valor, int veces)
    {
        // Each call acts as one click on that denomination. The value must be one of Valores,
        // because IndexOf gives -1 otherwise and the array access throws.
        for (int i = 0; i < veces; i++) latinos[Array.IndexOf(Valores, valor.ToString())].SendMessage("OnMouseUpAsButton");
    }

    void Escribir(params int[] piezas)
    {
        // Types one count per denomination and passes each field to SumarDineroAPagarNivel3, so
        // the amount to pay builds up. At least five values are needed.
        for (int i = 0; i < 5; i++)
        {
            entradas[i].text = piezas[i].ToString();
            gm.SumarDineroAPagarNivel3(entradas[i]);
        }
    }

    [Fact]
    public void M2b_el_nivel_1_muestra_sus_lugares_y_al_llegar_el_precio_y_el_letrero()
    {
        Mapa(Niveles.Nivel1);
        Assert.True(botonesLugar.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(botonesLugar.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 8, 0), GameObject.FindWithTag("PosicionesNiveles").transform.GetChild(0).localPosition);
        // Starting counts are ten 1s, nine each of 10, 100 and 1000, and one 10000.
        Assert.Equal("10,9,9,9,1", Cantidades);
        Assert.Same(Campo(gm, "spritePersonajeNene"), ((SpriteRenderer)Campo(gm, "renderPersonaje")).sprite);

        IrA("N1_L6");
        Transform heladeria = GameObject.Find("N1_L6").transform;
        // The character must stop within 0.4 units of the ice cream shop. The price must be one of
        // that place's five listed values.
        Assert.True(Vector3.Distance(personaje.transform.position, heladeria.position) <= 0.4f);
        Assert.Contains(Precio, new[] { 1740, 1654, 1540, 1405, 1030 });
        Assert.Equal("$" + Precio, GameObject.Find("txt_dineroQueMePidenPagar").GetComponent<Text>().text);
        Assert.Equal("Heladería", GameObject.Find("Image_Letrero_LugarTexto").GetComponent<Text>().text);
        // The ice cream shop uses sign sprite index 1. The tablet must sit at the origin.
        Assert.Same(gm.spritesLetreroLugar[1], gm.imagenLetreroLugar.overrideSprite);
        Assert.Equal(Vector3.zero, GameObject.Find("Tablet").transform.position);
    }

    [Fact]
    public void M2c_nivel_1_paga_de_mas_con_vuelto_y_el_dinero_sigue_su_ruta()
    {
        Mapa(Niveles.Nivel1);
        IrA("N1_L1");
        int precio = Precio;
        Tocar(10000, 1);
        Assert.Equal("$10000", GameObject.Find("txt_dineroQueEstoyPagando").GetComponent<Text>().text);
        var dinero = GameObject.Find("10000Latinos_pagado_prefab(Clone)").GetComponent<SND_MAS2_BezierFollow>();
        Transform ruta = dinero.routes[0];
        Host.Run(2.5f);
        // After 2.5 s the paid 10000 must rest on the last point of its route.
        Assert.Equal(ruta.GetChild(3).position, dinero.transform.position);

        gm.IntentarPagar();
        Assert.Equal("MuyBien", buenaMala.currentState);
        // The change goes back one digit per denomination. For example, a price of 1740 gives
        // change 8260, so the counts become "10,15,11,17,0". The single 10000 is spent.
        int vuelto = 10000 - precio;
        Assert.Equal(string.Join(",", new[] { 10 + vuelto % 10, 9 + vuelto / 10 % 10, 9 + vuelto / 100 % 10, 9 + vuelto / 1000 % 10, 0 }), Cantidades);
    }

    [Fact]
    public void M2c_nivel_2_exige_el_monto_justo()
    {
        Mapa(Niveles.Nivel2);
        IrA("N2_L1");
        int precio = Precio;
        // Paying 10000 overpays, which level 2 refuses, unlike level 1.
        Tocar(10000, 1);
        gm.IntentarPagar();
        Assert.Equal("Mala", buenaMala.currentState);
        gm.SetearContinuar();
        Host.Run(1f);
        IrA("N2_L2");
        precio = Precio;
        // Pays the exact price one digit at a time. For example, 1540 is one 1000, five 100s, four
        // 10s and no 1s.
        Tocar(1000, precio / 1000);
        Tocar(100, precio / 100 % 10);
        Tocar(10, precio / 10 % 10);
        Tocar(1, precio % 10);
        gm.IntentarPagar();
        Assert.Equal("MuyBien", buenaMala.currentState);
    }

    [Fact]
    public void M2c_nivel_3_exige_el_monto_justo_con_la_menor_cantidad_de_piezas()
    {
        Mapa(Niveles.Nivel3);
        IrA("N3_L1");
        int precio = Precio;
        // The thousands are folded into the hundreds. For example, 1405 is typed as 5, 0, 14, 0,
        // 0. The sum is right, but this is not the fewest pieces, so level 3 refuses it.
        Escribir(precio % 10, precio / 10 % 10, precio / 100 % 10 + 10 * (precio / 1000), 0, 0);
        Assert.Equal(precio, (int)Campo(gm, "dineroAPagar"));
        gm.IntentarPagar();
        Assert.Equal("Mala", buenaMala.currentState);

        gm.SetearContinuar();
        Host.Run(1f);
        IrA("N3_L2");
        precio = Precio;
        // One piece count per digit is the fewest pieces, which is accepted.
        Escribir(precio % 10, precio / 10 % 10, precio / 100 % 10, precio / 1000, 0);
        gm.IntentarPagar();
        Assert.Equal("MuyBien", buenaMala.currentState);

        Host.Run(5.5f);
        IrA("N3_L3");
        // A single 1 cannot cover the price, so the answer is refused. Only the second place
        // counts as a good answer.
        Escribir(1, 0, 0, 0, 0);
        gm.IntentarPagar();
        Assert.Equal("Mala", buenaMala.currentState);
        Assert.Equal(1, (int)Campo(gm, "preguntasBuenas"));
    }

    [Fact]
    public void M2d_siguiente_escena_recorre_los_niveles_en_un_solo_mapa_y_la_sistematizacion()
    {
        // Every MainMenu or MapaCiudad load adds a new Siguiente to this list. Count(s => s)
        // counts only those not yet destroyed.
        var siguientes = new System.Collections.Generic.List<SND_MAS2_SiguienteNivel>();
        SND_MAS2_AnimSistematizacion sistematizacion = null;
        SND_MAS2_AgregarTag etiqueta = null;
        foreach (string escena in new[] { "SND_MAS2_MainMenu", "SND_MAS2_MapaCiudad" })
            Host.SceneContents[escena] = () =>
            {
                var siguiente = Con<SND_MAS2_SiguienteNivel>("Siguiente");
                siguiente.sceneManager = siguiente.gameObject.AddComponent<ChangeScene>();
                siguientes.Add(siguiente);
            };
        Host.SceneContents["SND_MAS2_Sistematizacion"] = () =>
        {
            sistematizacion = Con<SND_MAS2_AnimSistematizacion>("Sistematizacion");
            sistematizacion.gameObject.AddComponent<Animator>();
            sistematizacion.managerEscena = sistematizacion.gameObject.AddComponent<ChangeScene>();
        };
        Host.StartScene("sc_MAS", () =>
        {
            // The start scene points its level check at the main menu. The tag component sets
            // "Player" on its object, as checked after the next frame.
            Con<VerificarNivel>("VerificadorNivel").lvlActual = "SND_MAS2_MainMenu";
            etiqueta = Con<SND_MAS2_AgregarTag>("Etiqueta");
            etiqueta.tagToAdd = "Player";
            new GameObject("TotalQueEstoyPagando");
            Con<SND_MAS2_IrATotalQueEstoyPagando>("Total");
        });
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("SND_MAS2_MainMenu", UnityEngine.SceneManagement.LoadSceneMode.Additive);
        Host.Frame();
        Assert.Equal("Player", etiqueta.tag);
        var escenas = new System.Collections.Generic.List<(Niveles, string, int)>();
        // Each call goes through the newest Siguiente. Levels 1 to 3 all load the same map scene
        // with only one Siguiente alive, and the fourth call opens systematization with none
        // alive.
        for (int i = 0; i < 4; i++)
        {
            siguientes.Last().SiguienteEscena();
            Host.Frame();
            escenas.Add((SND_MAS2_GameManager.nivelActual, Host.LoadedScenes.Last(), siguientes.Count(s => s)));
        }
        Assert.Equal(new[] {
            (Niveles.Nivel1, "SND_MAS2_MapaCiudad", 1), (Niveles.Nivel2, "SND_MAS2_MapaCiudad", 1),
            (Niveles.Nivel3, "SND_MAS2_MapaCiudad", 1), (Niveles.Sistematizacion, "SND_MAS2_Sistematizacion", 0) }, escenas);

        var animador = sistematizacion.GetComponent<Animator>();
        // One step jumps to animSistematizacion at 0.1. Ending the animation loads the main menu
        // and destroys the systematization object.
        sistematizacion.IrAPantallaSiguienteEnLaAnimacion();
        Assert.Equal(("animSistematizacion", 0.1f), (animador.currentState, animador.normalizedTime));
        sistematizacion.FinAnimacionContexto();
        Host.Frame();
        Assert.Equal("SND_MAS2_MainMenu", Host.LoadedScenes.Last());
        Assert.False(sistematizacion);
        // From the main menu the cycle starts again at level 1 on the map.
        siguientes.Last().SiguienteEscena();
        Host.Frame();
        Assert.Equal((Niveles.Nivel1, "SND_MAS2_MapaCiudad"), (SND_MAS2_GameManager.nivelActual, Host.LoadedScenes.Last()));

        SND_MAS2_AnimEntreNiveles entre = null;
        Host.Build(() => { entre = Con<SND_MAS2_AnimEntreNiveles>("EntreNiveles"); entre.gameObject.AddComponent<Animator>(); Cablear(entre); });
        // Changing the static level is enough. After one frame the between-levels animator plays
        // animNivel2.
        SND_MAS2_GameManager.nivelActual = Niveles.Nivel2;
        Host.Frame();
        Assert.Equal("animNivel2", entre.GetComponent<Animator>().currentState);
    }
}
