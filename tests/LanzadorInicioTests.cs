// Jobs G1, G2, G3, G10: the launcher's start-up, continue, internet indicator and in-activity scene change.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests of the start-up scene and of level changes inside a resource. They cover the
/// published-version check, routing on first use, the connection indicator and additive level
/// loading. Each test builds its scene objects by hand inside the StartScene callback and then
/// drives frames or time through Host.
/// </summary>
public class LanzadorInicioTests : Escena
{
    /// <summary>
    /// Arrancar sets these three fields, so the G1 and G2 tests can inspect the launcher, the
    /// dialog and the manager after start-up.
    /// </summary>
    GestorInicio inicio;
    GestorMessageController mensaje;
    GestorManagerController manager;

    /// <summary>
    /// Writes a local settings file with the given catalogue URL and first-use flag, local version
    /// 1 and no resources. It then starts sc_Inicio with the launcher wired to its version label,
    /// dialog and fade. Finally it waits for the version label to be filled, which marks the end of
    /// the start-up check.
    /// </summary>
    void Arrancar(string urljson, bool primeruso = true)
    {
        // The JSON is built by plain concatenation, so urljson must not contain a double quote.
        Archivo("{\"primeruso\": " + (primeruso ? "true" : "false") + ", \"urljson\": \"" + urljson + "\", \"gestoractual\": 1, \"MAS\": []}");
        Host.StartScene("sc_Inicio", () =>
        {
            manager = Manager();
            mensaje = Mensaje();
            inicio = Con<GestorInicio>("Inicio");
            inicio.txt_ver = Texto("txt_ver");
            inicio.Message = mensaje.gameObject;
            inicio.fade = Con<GestorFadeController>("Fade");
        });
        // Because RunUntil's result is asserted, a start-up that never fills the label fails here
        // and not in the checks that follow.
        Assert.True(Host.RunUntil(() => inicio.txt_ver.text != ""));
    }

    [Fact]
    public void G1_una_version_publicada_mayor_abre_el_mensaje_de_actualizar()
    {
        // The served gestor.json publishes version 2, above the local 1 written by Arrancar, so
        // the update dialog is expected to open.
        using var servidor = new Servidor(PuertoLibre());
        servidor.Poner("gestor.json", "{\"gestoractual\": 2}");
        Arrancar(servidor.Url + "gestor.json");

        Assert.Equal("LINUX", manager.so_text.text);
        Assert.Equal(servidor.Url + "gestor.json", manager.url);
        Assert.True(Directory.Exists(data + "/MAS"));
        Assert.True(mensaje.gameObject.activeSelf);
        Assert.Equal("update", mensaje.action);
        Assert.Equal(("Descargar", "Ignorar"), (mensaje.textConf.text, mensaje.textCancel.text));
        // The label shows the local build string, not the published number.
        Assert.Equal("ver: lin_1.1", inicio.txt_ver.text);

        // Confirming the update dialog both quits and opens exactly one URL, the dialog's own
        // urlUpdate.
        mensaje.doAction();
        Assert.True(Host.QuitCalled);
        Assert.Equal(mensaje.urlUpdate, Assert.Single(Host.OpenedUrls));
    }

    [Fact]
    public void G1_sin_conexion_usa_la_version_local_y_no_abre_mensaje()
    {
        // No server is started on this port, so the version fetch fails and start-up must fall
        // back to the local version without a dialog.
        Arrancar("http://127.0.0.1:" + PuertoLibre() + "/gestor.json");

        Assert.False(mensaje.gameObject.activeSelf);
        Assert.Equal("ver: lin_1.1", inicio.txt_ver.text);
    }

    [Fact]
    public void G2_el_primer_uso_lleva_a_la_ayuda_y_el_siguiente_a_los_recursos()
    {
        Arrancar("http://127.0.0.1:" + PuertoLibre() + "/gestor.json");
        // On first use goHome leads to help and writes primeruso back as false. Unity's bool
        // conversion of the manager then checks that it survived the scene change.
        inicio.goHome();
        Host.Run(1f);
        Assert.Equal("sc_Ayuda", Host.ActiveScene);
        Assert.False(Local().primeruso);
        Assert.True(manager);

        // Reset clears the host, and DataPath must be set again so the second run uses the same
        // data folder. Arrancar rewrites the file with primeruso false, so the second goHome goes
        // to resources.
        Host.Reset();
        Host.DataPath = data;
        Arrancar("http://127.0.0.1:" + PuertoLibre() + "/gestor.json", primeruso: false);
        inicio.goHome();
        Host.Run(1f);
        Assert.Equal("sc_Recursos", Host.ActiveScene);
    }

    [Fact]
    public void G3_sin_red_muestra_NO_Conectado_y_vuelve_a_probar()
    {
        GestorManagerController gestor = null;
        CheckConection conexion = null;
        Host.StartScene("sc_Inicio", () =>
        {
            gestor = Manager();
            conexion = Con<CheckConection>("Conexion");
            conexion.ticket = new GameObject("ticket");
            conexion.NoTicket = new GameObject("NoTicket");
            conexion.conectado = Texto("conectado");
        });
        // Forcing the flag true for one frame is enough for the label and the manager's internet
        // flag to follow it.
        conexion.conection = true;
        Host.Frame();
        Assert.Equal("Conectado", conexion.conectado.text);
        Assert.True(gestor.internet);

        // This waits for the component's own check to clear the flag. Once it does, the label, the
        // manager flag and the two ticket objects all switch to the offline state.
        Assert.True(Host.RunUntil(() => !conexion.conection));
        Host.Frame();
        Assert.Equal("NO Conectado", conexion.conectado.text);
        Assert.False(gestor.internet);
        Assert.True(conexion.NoTicket.activeSelf);
        Assert.False(conexion.ticket.activeSelf);

        // After the flag is forced true again it survives four seconds and is then cleared once
        // more. The check therefore runs again later instead of only once.
        conexion.conection = true;
        Host.Run(4f);
        Assert.True(conexion.conection);
        Assert.True(Host.RunUntil(() => !conexion.conection));
    }

    [Fact]
    public void G10_changeSceneString_carga_aditiva_y_descarga_el_nivel_que_deja()
    {
        // Each level's content adds its ChangeScene to cambios when loaded, so the list records
        // loads in order.
        var cambios = new List<ChangeScene>();
        foreach (string nivel in new[] { "Menu", "SND_MAS2_MapaCiudad" })
            Host.SceneContents[nivel] = () => cambios.Add(Con<ChangeScene>(nivel));
        EVRARIA_MAS1_VerificarNivel verificador = null;
        ChangeScene recurso = null;
        Host.StartScene("sc_MAS", () =>
        {
            verificador = Con<EVRARIA_MAS1_VerificarNivel>("VerificadorNivel");
            recurso = Con<ChangeScene>("MAS_Camera");
        });
        Host.Frame();
        // From the resource scene Menu is loaded, and from Menu the city map. The verifier records
        // the level left and the level now shown.
        recurso.changeSceneString("Menu");
        Host.Frame();
        cambios[0].changeSceneString("SND_MAS2_MapaCiudad");
        Host.Frame();

        Assert.Equal(("Menu", "SND_MAS2_MapaCiudad"), (verificador.lvlOld, verificador.lvlActual));
        // A destroyed Unity object converts to false. Menu's ChangeScene is gone, so moving to a
        // level unloads the one left.
        Assert.Equal(new[] { false, true }, cambios.Select(c => (bool)c));
        // Loading the current level again unloads the old copy and adds a fresh one, giving three
        // entries with only the newest alive.
        cambios[1].changeSceneString("SND_MAS2_MapaCiudad");
        Host.Frame();
        Assert.Equal(new[] { false, false, true }, cambios.Select(c => (bool)c));
        // The sc_MAS objects survive and sc_MAS stays active, which shows that the level loads are
        // additive.
        Assert.True(recurso && verificador);
        Assert.Equal("sc_MAS", Host.ActiveScene);
    }
}
