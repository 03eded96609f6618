// Jobs G7, G8, G9, G10 (ButtonCreator), G11, G13: open a resource, preview, guarded navigation and
// dialogs, screen and cameras, scene helpers.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests for opening an installed resource and its preview page. They also cover scene changes
/// guarded by download checks and exit questions, the close dialog, camera rectangles for the
/// screen shape, and small per-scene helpers.
/// </summary>
public class LanzadorRecursoAbiertoTests : Escena
{
    [Fact]
    public void G7_LoadAllBundles_registra_el_bundle_y_abre_el_recurso()
    {
        // The local catalogue lists one resource, M01. Its main bundle and one extra bundle are
        // written as files following the code_lin.unity3d naming inside MAS/M01.
        Archivo("{\"MAS\": [{\"codigo\": \"M01\", \"nombre\": \"Álgebra\"}]}");
        Directory.CreateDirectory(data + "/MAS/M01");
        File.WriteAllText(data + "/MAS/M01/M01_lin.unity3d", "bundle");
        File.WriteAllText(data + "/MAS/M01/M01_extra_lin.unity3d", "bundle");
        GestorManagerController manager = null;
        MAS_DespliegueCompleto desplegador = null;
        Host.StartScene("sc_Recursos", () =>
        {
            manager = Con<GestorManagerController>("ManagerGestor");
            manager.so_text = Texto("so");
            // The box prefab carries a scene changer aimed at M01_Menu and a bundle loader. It is
            // left inactive so only the deployer's clones take part.
            var prefab = new GameObject("Recuadro", typeof(GESTORChangeScene), typeof(GestorLoadBundle));
            prefab.GetComponent<GESTORChangeScene>().scene = "M01_Menu";
            prefab.SetActive(false);
            desplegador = Con<MAS_DespliegueCompleto>("Desplegador");
            desplegador.prefabRecuadro = prefab;
        });
        Host.Frame();
        // The deployer creates one box per local catalogue entry, so index 0 is M01.
        GameObject recuadro = desplegador.recuadros[0];
        // Extra bundle paths are loaded after the main one, which is why the asserted order is
        // main bundle then extra.
        recuadro.GetComponent<GestorLoadBundle>().extras.Add(data + "/MAS/M01/M01_extra_lin.unity3d");
        recuadro.GetComponent<GestorLoadBundle>().LoadAllBundles();
        // Two frames give the bundle loads and the scene change time to finish.
        Host.Frames(2);

        Assert.Equal(new[] { "M01_lin.unity3d", "M01_extra_lin.unity3d" }, manager.LoadedBundles.Select(b => b.name));
        Assert.Equal("sc_MAS", Host.ActiveScene);
        // Opening stores the target scene, the display name and the selected catalogue entry on
        // the manager.
        Assert.Equal(("M01_Menu", "Álgebra", "M01"), (manager.MASScene, manager.MASName, manager.MAS_Select.codigo));

        // A scene changer with previa set goes to the preview scene instead of the resource
        // itself.
        var otro = new GameObject("Otro", typeof(GESTORChangeScene)).GetComponent<GESTORChangeScene>();
        otro.previa = true;
        Host.Frame();
        otro.gotoSceneMas();
        Host.Frame();
        Assert.Equal("sc_Previo_MAS", Host.ActiveScene);
    }

    [Fact]
    public void G8_la_vista_previa_muestra_descripcion_capturas_titulo_y_documentos()
    {
        // The two screenshots have different widths, so the slide order can later be checked by
        // texture width.
        Png(data + "/Resources/M01/capturas/M01_cap1.png", 640, 360);
        Png(data + "/Resources/M01/capturas/M01_cap2.png", 800, 600);
        ImageCarouselController carrusel = null;
        Transform contenedor = null;
        TextMeshProUGUI titulo = null;
        Host.StartScene("sc_Previo_MAS", () =>
        {
            var manager = Con<GestorManagerController>("ManagerGestor");
            manager.so_text = Texto("so");
            manager.MASName = "Álgebra";
            // The selected entry lists two captures and two documents. Its nombre "Área ¿x?"
            // contains characters that are dropped from the document file name asserted at the
            // end.
            manager.MAS_Select = new MAS
            {
                codigo = "M01", nombre = "Área ¿x?", descripcionlarga = "Una descripción larga",
                capturas = { "a", "b" },
                documentos = { new BotonPDF { nombrecorto = "Guia" }, new BotonPDF { nombrecorto = "Pauta" } },
            };
            carrusel = Con<ImageCarouselController>("Carrusel");
            carrusel.Display = Con<Image>("Display");
            carrusel.descpripcion = Texto("descripcion");
            titulo = Con<TextMeshProUGUI>("Titulo");
            titulo.gameObject.AddComponent<GestorTituloMas>();
            var documentos = Con<DespliegueBtnesDocumentos>("Documentos");
            contenedor = new GameObject("Contenedor").transform;
            documentos.rootContainer = contenedor;
            documentos.txtNoDocumentos = new GameObject("txtNoDocumentos");
            var plantilla = Con<BtnDocumentoController>("BotonDocumento");
            plantilla.texto = Texto("texto");
            plantilla.texto.transform.SetParent(plantilla.transform);
            plantilla.gameObject.SetActive(false);
            documentos.documentoBtn = plantilla.gameObject;
        });
        Host.Frame();
        Assert.Equal("Una descripción larga", carrusel.descpripcion.text);
        Assert.Equal("Álgebra", titulo.text);
        // Screenshots are loaded over several frames, so the test waits until both slides exist
        // before checking order and display.
        Assert.True(Host.RunUntil(() => carrusel.slides.Count == 2));
        Assert.Equal(new[] { 640, 800 }, carrusel.slides.Select(s => s.texture.width));
        Assert.Same(carrusel.slides[0], carrusel.Display.sprite);
        // Just over six seconds later the carousel shows the second slide.
        Host.Run(6.1f);
        Assert.Same(carrusel.slides[1], carrusel.Display.sprite);

        // The template button stays inactive; the container gets one clone per document, in list
        // order.
        Assert.Equal(2, contenedor.childCount);
        var botones = contenedor.GetComponentsInChildren<BtnDocumentoController>();
        Assert.Equal(new[] { "Guia", "Pauta" }, botones.Select(b => b.texto.text));
        botones[1].LoadDocument();
        Assert.Equal("file://" + data + "/Resources/M01/documentos/Pauta_Área x.pdf", Host.OpenedUrls.Last());
    }

    [Fact]
    public void G9_la_navegacion_espera_descargas_pregunta_al_salir_y_cierra()
    {
        GestorManagerController manager = null;
        GestorMessageController mensaje = null, mensajeRecurso = null;
        GESTORChangeScene cambio = null;
        CloseBtnController cerrar = null;
        Host.StartScene("sc_Recursos", () =>
        {
            manager = Manager();
            mensaje = Mensaje();
            // The general dialog starts open, so the first step checks that CerrarMessage hides
            // it.
            mensaje.gameObject.SetActive(true);
            mensajeRecurso = Mensaje();
            mensajeRecurso.name = "MensajeRecurso";
            manager.MensajeEnRecurso = mensajeRecurso.gameObject;
            cambio = Con<GESTORChangeScene>("Cambio");
            cambio.scene = "sc_Libreria";
            cerrar = Con<CloseBtnController>("Cerrar");
            Con<GestorMensajeDentroRecurso>("DentroRecurso");
        });
        Host.Frame();
        mensaje.CerrarMessage();
        Assert.False(mensaje.gameObject.activeSelf);

        // descargando at 1 marks a download in progress. With checkDownload set, changeScene stays
        // in place and opens the general dialog with action doNothing and its confirm button
        // disabled. Confirming that dialog just closes it.
        manager.descargando = 1;
        cambio.checkDownload = true;
        cambio.changeScene();
        Host.Frame();
        Assert.Equal("sc_Recursos", Host.ActiveScene);
        Assert.True(mensaje.gameObject.activeSelf);
        Assert.Equal("doNothing", mensaje.action);
        Assert.False(mensaje.ButtonConf.GetComponent<Button>().interactable);
        mensaje.doAction();
        Assert.False(mensaje.gameObject.activeSelf);

        // With preguntarAlSalir set, changeSceneString first opens the in-resource dialog with
        // action changeScenne. The scene changes only after that dialog's doAction and one more
        // frame.
        cambio.checkDownload = false;
        cambio.preguntarAlSalir = true;
        cambio.changeSceneString("sc_Ayuda");
        Assert.True(mensajeRecurso.gameObject.activeSelf);
        Assert.Equal("changeScenne", mensajeRecurso.action);
        Host.Frame();
        Assert.Equal("sc_Recursos", Host.ActiveScene);
        mensajeRecurso.doAction();
        Host.Frame();
        Assert.Equal("sc_Ayuda", Host.ActiveScene);

        // The close button opens the dialog with action closeApp and does not quit until it is
        // confirmed. Calling closeApp directly quits as well.
        cerrar.Message = mensaje.gameObject;
        cerrar.click();
        Assert.Equal("closeApp", mensaje.action);
        Assert.False(Host.QuitCalled);
        mensaje.doAction();
        Assert.True(Host.QuitCalled);
        Host.QuitCalled = false;
        mensaje.closeApp();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void G10_ButtonCreator_clona_el_boton_con_su_texto_y_su_escena()
    {
        ButtonCreator creador = null;
        Host.StartScene("Menu", () =>
        {
            creador = Con<ButtonCreator>("Creador");
            creador.rootContainer = new GameObject("Contenedor").transform;
            creador.button = Con<Button>("Boton");
            creador.button.gameObject.AddComponent<ChangeScene>();
            Con<Text>("Texto").transform.SetParent(creador.button.transform);
        });
        // createButton clones the template under rootContainer, activates the clone and sets its
        // child Text and its ChangeScene target.
        creador.createButton("Nivel 2", "Nivel2");
        var clon = creador.rootContainer.GetChild(0);
        Assert.True(clon.gameObject.activeSelf);
        Assert.Equal("Nivel 2", clon.GetComponentInChildren<Text>().text);
        Assert.Equal("Nivel2", clon.GetComponent<ChangeScene>().scene);
    }

    [Fact]
    public void G11_camara_16_9_con_franjas_y_camara_del_recurso_reducida()
    {
        // 1024x768 is 4:3. A 16:9 view at full width is 1024 * 9 / 16 = 576 px tall, and 576 / 768
        // = 0.75. That leaves (1 - 0.75) / 2 = 0.125 of bar above and below.
        Screen.width = 1024;
        Screen.height = 768;
        Camera principal = null, mas = null;
        Host.StartScene("sc_MAS", () =>
        {
            principal = Con<Camera>("Main Camera");
            principal.gameObject.AddComponent<CameraController>();
            principal.gameObject.AddComponent<GestorCameraMASController>();
            principal.gameObject.AddComponent<GestorCheckScreenOverandover>().subcamera = true;
            mas = Con<Camera>("MAS_Camera");
            mas.gameObject.AddComponent<MASCameraController>();
        });
        Host.Frame();
        Assert.Equal((0f, 0.125f, 1f, 0.75f), (principal.rect.x, principal.rect.y, principal.rect.width, principal.rect.height));

        // After 0.7 seconds the resource camera's rect equals its EscalaReducida value, which is
        // 0.8 by 0.6 at offset 0.165, 0.265.
        Host.Run(0.7f);
        var reducida = mas.GetComponent<MASCameraController>().EscalaReducida;
        Assert.Equal(mas.rect, reducida);
        Assert.Equal((0.165f, 0.265f, 0.8f, 0.6f), (reducida.x, reducida.y, reducida.width, reducida.height));

        // From full screen, changeScreen switches to windowed.
        Screen.fullScreen = true;
        var ventana = Con<GestorWindow>("Ventana");
        ventana.changeScreen();
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void G13_ayudantes_de_escena()
    {
        GameObject carga = null, persistente = null, camaraMensaje = null, etiquetado = null;
        Gestor_girar giro = null;
        ContentController contenido = null;
        Host.StartScene("sc_Recursos", () =>
        {
            // After one frame the tag is applied, the content sits at its set position and the
            // spinner has turned on z. The loading canvas is still on at that point and off two
            // seconds later.
            var tag = Con<AsignacionTag>("Etiquetado");
            tag.Tag = "Player";
            etiquetado = tag.gameObject;
            carga = Con<CanvasCarga>("CanvasCarga").gameObject;
            persistente = Con<GestorDontDestroyOnLoad>("Persistente").gameObject;
            camaraMensaje = Con<GestorMessageCamera>("CameraMessage").gameObject;
            giro = Con<Gestor_girar>("Girar");
            contenido = Con<ContentController>("Contenido");
            contenido.position = new Vector3(3, 4, 0);
        });
        Host.Frame();
        Assert.Equal("Player", etiquetado.tag);
        Assert.Equal(new Vector3(3, 4, 0), contenido.transform.position);
        Assert.True(giro.transform.eulerAngles.z > 0.5f);
        Assert.True(carga.activeSelf);
        Host.Run(2f);
        Assert.False(carga.activeSelf);

        // After a plain scene load, the persistent object and the message camera still exist while
        // the tagged scene object is destroyed.
        UnityEngine.SceneManagement.SceneManager.LoadScene("sc_Ayuda");
        Host.Frame();
        Assert.True(persistente && camaraMensaje);
        Assert.False(etiquetado);
    }
}
