// Does Unity's part of starting the launcher: the first scene's objects with their fields set as the
// scene would, frames stepped until start-up settles, then "continue" pressed.
// Usage: dotnet run --project example -- <copy of data/>
using System;
using TMPro;
using UnityEngine;

// Builds the scene's objects inside Host.StartScene, so none of them gets Awake or OnEnable until
// every field below is set. It then steps frames until the version label has text and prints that
// label and the message box. Last, it calls goHome and prints the scene that ends up active.
// inicio and mensaje are kept outside the build so these later checks can reach them.
Host.DataPath = args.Length > 0 ? args[0] : "data";
GestorInicio inicio = null;
GestorMessageController mensaje = null;

Host.StartScene("sc_Inicio", () =>
{
    var manager = new GameObject("ManagerGestor").AddComponent<GestorManagerController>();
    manager.so_text = new GameObject("so_text").AddComponent<TextMeshProUGUI>();

    var message = new GameObject("Message");
    mensaje = message.AddComponent<GestorMessageController>();
    mensaje.textoMessage = new GameObject("texto").AddComponent<TextMeshProUGUI>();
    mensaje.textConf = new GameObject("textConf").AddComponent<TextMeshProUGUI>();
    mensaje.textCancel = new GameObject("textCancel").AddComponent<TextMeshProUGUI>();
    mensaje.ButtonConf = new GameObject("ButtonConf", typeof(UnityEngine.UI.Button));
    mensaje.ButtonCancel = new GameObject("ButtonCancel", typeof(UnityEngine.UI.Button));
    // Deactivated before the build ends, so the message box's behaviours get no Awake or OnEnable
    // yet, and the activeSelf check later shows whether something turned it on.
    message.SetActive(false);

    inicio = new GameObject("Inicio").AddComponent<GestorInicio>();
    inicio.txt_ver = new GameObject("txt_ver").AddComponent<TextMeshProUGUI>();
    inicio.Message = message;
    inicio.fade = new GameObject("Fade").AddComponent<GestorFadeController>();

    var conexion = new GameObject("Conexion").AddComponent<CheckConection>();
    conexion.ticket = new GameObject("ticket");
    conexion.NoTicket = new GameObject("NoTicket");
    conexion.conectado = new GameObject("conectado").AddComponent<TextMeshProUGUI>();
});

// The 30 seconds are wall-clock time, not game time; RunUntil's false on timeout is not checked,
// so the output follows either way.
Host.RunUntil(() => inicio.txt_ver.text != "", 30f);
Host.Run(0.5f);
Console.WriteLine("Label: " + inicio.txt_ver.text);
Console.WriteLine(mensaje.gameObject.activeSelf
    ? "Message: " + mensaje.textoMessage.text + " [" + mensaje.textConf.text + " / " + mensaje.textCancel.text + "]"
    : "Message: none");

inicio.goHome();
Host.Run(1f);
Console.WriteLine("Scene: " + Host.ActiveScene);
