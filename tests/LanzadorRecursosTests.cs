// Jobs G4, G5, G6, G12: installed resources, catalogue install/update/delete, search and axis filter,
// remote list.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Xunit;

/// <summary>
/// Tests of the resources screen. They cover pruning installs that have no bundle, installing,
/// updating and deleting from a served catalogue, text search and curricular-axis filtering, and
/// fetching the published list. Escenario and Recuadro build the shared scene pieces.
/// </summary>
public class LanzadorRecursosTests : Escena
{
    /// <summary>
    /// Escenario sets both fields. G4 and G5 keep the manager from an earlier scene when one is
    /// still alive.
    /// </summary>
    GestorManagerController manager;
    GestorMessageController mensaje;

    /// <summary>
    /// Three entries. Only M01 has a linux bundle URL, and G5 replaces its URL/ prefix with the
    /// test server's address. The axes are algebra, geometria and probabilidad, with one entry
    /// each. Names and descriptions differ so a search can single out one box.
    /// </summary>
    const string Catalogo = "{\"MAS\": [" +
        "{\"codigo\": \"M01\", \"nombre\": \"Álgebra\", \"descripcion\": \"Ecuaciones\", \"especificacion\": \"7° básico\", \"ejecurricular\": \"algebra\", \"tipo\": \"juego\", \"version\": 1, \"bundle\": {\"linux\": \"URL/M01_lin.unity3d\"}}," +
        "{\"codigo\": \"M02\", \"nombre\": \"Figuras\", \"descripcion\": \"Cubos\", \"especificacion\": \"8° básico\", \"ejecurricular\": \"geometria\", \"tipo\": \"juego\", \"version\": 1}," +
        "{\"codigo\": \"M03\", \"nombre\": \"Azar\", \"descripcion\": \"Dados\", \"especificacion\": \"8° básico\", \"ejecurricular\": \"probabilidad\", \"tipo\": \"video\", \"version\": 1}]}";

    // The box prefab: a resource box with its install/delete button, kept out of the scene.
    static GameObject Recuadro()
    {
        var recuadro = new GameObject("Recuadro");
        var r = recuadro.AddComponent<RecuadroMASController>();
        r.titulo = Texto("titulo"); r.titulo.transform.SetParent(recuadro.transform);
        r.descripcion = Texto("descripcion"); r.descripcion.transform.SetParent(recuadro.transform);
        r.especificacion = Texto("especificacion"); r.especificacion.transform.SetParent(recuadro.transform);
        // ButtonMAS_ID provides the save, update and delete actions that the tests call on each
        // cloned box.
        recuadro.AddComponent<ButtonMAS_ID>();
        recuadro.AddComponent<GESTORChangeScene>();
        recuadro.AddComponent<GestorLoadBundle>();
        recuadro.SetActive(false);
        return recuadro;
    }

    /// <summary>
    /// Starts sc_Recursos with a deployer of type T, a fresh dialog and the box prefab. It reuses
    /// the surviving manager instance so download and delete counters carry across scenes. One
    /// frame lets the deployer build its boxes.
    /// </summary>
    T Escenario<T>() where T : MAS_DespliegueCompleto
    {
        T desplegador = null;
        Host.StartScene("sc_Recursos", () =>
        {
            // Unity's bool check is false for a null or destroyed instance, in which case a new
            // manager is made.
            manager = GestorManagerController.instancia ? GestorManagerController.instancia : Manager();
            mensaje = Mensaje();
            desplegador = Con<T>("Desplegador");
            desplegador.prefabRecuadro = Recuadro();
            desplegador.Message = mensaje.gameObject;
        });
        Host.Frame();
        return desplegador;
    }

    /// <summary>
    /// Creates the install folder for a code. With conBundle it also writes code_lin.unity3d
    /// inside, so false yields a folder without a bundle.
    /// </summary>
    void Instalado(string codigo, bool conBundle)
    {
        Directory.CreateDirectory(data + "/MAS/" + codigo);
        if (conBundle) File.WriteAllText(data + "/MAS/" + codigo + "/" + codigo + "_lin.unity3d", "bundle");
    }

    [Fact]
    public void G4_quita_los_recursos_sin_bundle_y_avisa_cuando_no_queda_ninguno()
    {
        // Three states: M01 is installed with its bundle, M02 has only a folder, and M03 has
        // nothing on disk.
        Archivo("{\"MAS\": [{\"codigo\": \"M01\"}, {\"codigo\": \"M02\"}, {\"codigo\": \"M03\"}]}");
        Instalado("M01", true);
        Instalado("M02", false);
        JsonLocalReader lector = null;
        // A bundle loaded ahead of time and registered on the manager; the reader is expected to
        // unload it and empty the list.
        var anterior = AssetBundle.LoadFromFileAsync(data + "/MAS/M01/M01_lin.unity3d").assetBundle;
        Host.StartScene("sc_Recursos", () =>
        {
            manager = Manager();
            manager.LoadedBundles.Add(anterior);
            lector = Con<JsonLocalReader>("Lector");
            lector.noHayRecursos = new GameObject("noHayRecursos");
            lector.noHayRecursos.SetActive(false);
        });
        Host.Frame();

        // Only M01 stays in the local list. M02's bundle-less folder is deleted, and M03, which
        // has no folder, is dropped as well.
        Assert.Equal(new[] { "M01" }, Local().MAS.Select(m => m.codigo));
        Assert.False(Directory.Exists(data + "/MAS/M02"));
        // The Unity == null comparison is true once the loaded bundle has been unloaded.
        Assert.True(anterior == null);
        Assert.Empty(manager.LoadedBundles);
        Assert.False(lector.noHayRecursos.activeSelf);

        var desplegador = Escenario<MAS_DespliegueCompleto>();
        // deleteMAS only asks first: the folder remains until the dialog's action runs.
        desplegador.recuadros[0].GetComponent<ButtonMAS_ID>().deleteMAS();
        Assert.True(mensaje.gameObject.activeSelf);
        Assert.True(Directory.Exists(data + "/MAS/M01"));
        mensaje.doAction();
        Assert.Empty(Local().MAS);
        Assert.False(Directory.Exists(data + "/MAS/M01"));
        Assert.Empty(desplegador.recuadros);
        // eliminando is back to 0 once the delete has completed.
        Assert.Equal(0, manager.eliminando);

        // A fresh start with the now empty list turns the no-resources notice on.
        Host.Reset();
        Host.DataPath = data;
        Host.StartScene("sc_Recursos", () =>
        {
            Manager();
            lector = Con<JsonLocalReader>("Lector");
            lector.noHayRecursos = new GameObject("noHayRecursos");
            lector.noHayRecursos.SetActive(false);
        });
        Host.Frame();
        Assert.True(lector.noHayRecursos.activeSelf);
    }

    [Fact]
    public void G5_instala_actualiza_y_borra_desde_el_catalogo()
    {
        using var servidor = new Servidor(PuertoLibre());
        servidor.Poner("catalogo.json", Catalogo.Replace("URL/", servidor.Url));
        servidor.Poner("M01_lin.unity3d", "bundle v1");
        Archivo("{\"urljson\": \"" + servidor.Url + "catalogo.json\", \"MAS\": []}");
        // sc_Inicio runs first so the manager reads urljson from the local file. The web reader in
        // the next scene then lists all three catalogue entries as boxes.
        Host.StartScene("sc_Inicio", () => { Manager(); Con<GestorInicio>("Inicio").txt_ver = Texto("txt_ver"); });
        Host.Frame();
        var lector = Escenario<JsonWebReader>();
        Assert.True(Host.RunUntil(() => lector.recuadros.Count == 3));
        var boton = lector.recuadros[0].GetComponent<ButtonMAS_ID>();
        // The box index serves as id, and codigo comes from the catalogue entry.
        Assert.Equal((0, "M01"), (boton.id, boton.codigo));

        // saveMAS raises descargando to 1 and it returns to 0 when the download ends. The file
        // then holds the served content, and one entry is added to the local list.
        boton.saveMAS();
        Assert.Equal(1, manager.descargando);
        Assert.True(Host.RunUntil(() => manager.descargando == 0));
        string bundle = data + "/MAS/M01/M01_lin.unity3d";
        Assert.Equal("bundle v1", File.ReadAllText(bundle));
        Assert.Equal("Álgebra", Assert.Single(Local().MAS).nombre);

        // The server now returns new content. updateMAS downloads it again over the same file and
        // does not add a second local entry.
        servidor.Poner("M01_lin.unity3d", "bundle v2");
        boton.updateMAS();
        Assert.True(Host.RunUntil(() => manager.descargando == 0));
        Assert.Equal("bundle v2", File.ReadAllText(bundle));
        Assert.Single(Local().MAS);

        // Deleting from the catalogue view uses action deletefromLibreria and waits for
        // confirmation. Afterwards the catalogue still shows all three boxes.
        boton.deleteMAS();
        Assert.True(mensaje.gameObject.activeSelf);
        Assert.Equal("deletefromLibreria", mensaje.action);
        Assert.True(File.Exists(bundle));
        mensaje.doAction();
        Assert.False(Directory.Exists(data + "/MAS/M01"));
        Assert.Empty(Local().MAS);
        Assert.Equal(0, manager.eliminando);
        Assert.Equal(3, lector.recuadros.Count);
    }

    [Fact]
    public void G6_busca_sin_acentos_ni_mayusculas_y_filtra_por_eje()
    {
        Archivo(Catalogo);
        BuscadorController buscador = null;
        EjesCurricularesController ejes = null;
        EjeCurricular algebra = null;
        MAS_DespliegueCompleto desplegador = null;
        Host.StartScene("sc_Recursos", () =>
        {
            Manager();
            buscador = Con<BuscadorController>("Buscador");
            buscador.gameObject.AddComponent<TMP_InputField>();
            ejes = Con<EjesCurricularesController>("Ejes");
            foreach (string eje in new[] { "todos", "algebra", "geometria" })
            {
                var boton = Con<EjeCurricular>(eje);
                boton.gameObject.AddComponent<Image>();
                boton.titulo = eje;
                boton.Cantidad = Texto("cantidad");
                boton.ConjuntoEjes = ejes.gameObject;
                ejes.ListaEjes.Add(boton.gameObject);
                if (eje == "algebra") algebra = boton;
            }
            desplegador = Con<MAS_DespliegueCompleto>("Desplegador");
            desplegador.prefabRecuadro = Recuadro();
            desplegador.buscador = buscador.gameObject;
            desplegador.ejes = ejes.gameObject;
        });
        Host.Frame();
        GameObject[] Visibles() => desplegador.recuadros.Where(r => r.activeSelf).ToArray();
        Assert.Equal(new[] { "3", "1", "1" }, ejes.ListaEjes.Select(e => e.GetComponent<EjeCurricular>().Cantidad.text));

        // "ALGEBRA" finds "Álgebra", so the search ignores case and accents. "dados" matches only
        // M03's descripcion, and an empty text shows all boxes again. Boxes are named by code.
        buscador.buscador.text = "ALGEBRA";
        buscador.filtrar();
        Assert.Equal("Álgebra", Assert.Single(Visibles()).GetComponent<RecuadroMASController>().titulo.text);
        buscador.buscador.text = "dados";
        buscador.filtrar();
        Assert.Equal("M03", Assert.Single(Visibles()).name);
        buscador.buscador.text = "";
        buscador.filtrar();
        Assert.Equal(3, Visibles().Length);

        // Change turns the algebra filter on, leaving only M01 and marking the button as pressed.
        // Pressing it again shows all three boxes.
        algebra.Change();
        Assert.Equal("M01", Assert.Single(Visibles()).name);
        Assert.True(algebra.presionado);
        algebra.Change();
        Assert.Equal(3, Visibles().Length);
    }

    [Fact]
    public void G12_checkUpdates_llena_obtenidos_con_la_lista_publicada()
    {
        using var servidor = new Servidor(PuertoLibre());
        servidor.Poner("lista.json", Catalogo);
        CheckUpdates revisar = null;
        // The URL is set after the scene is built but before its first frame runs.
        Host.StartScene("sc_Recursos", () => revisar = Con<CheckUpdates>("Updates"));
        revisar.url = servidor.Url + "lista.json";
        Host.Frame();
        // checkUpdates fills obtenidos from the served list in file order, so index 1 is M02.
        revisar.checkUpdates();
        Assert.True(Host.RunUntil(() => revisar.obtenidos.Count == 3));
        Assert.Equal("M02", revisar.obtenidos[1].codigo);
    }
}
