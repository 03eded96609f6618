// Test helpers: a fresh engine and data folder for each test, a local web server on 127.0.0.1, and
// the objects that a scene would hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "gestor-test-" + Guid.NewGuid().ToString("N"));

    protected Escena()
    {
        Host.Reset();
        Directory.CreateDirectory(data + "/Json");
        Host.DataPath = data;
    }

    public virtual void Dispose()
    {
        Host.Reset();
        Directory.Delete(data, true);
    }

    protected void Archivo(string json) => File.WriteAllText(data + "/Json/file.json", json);
    protected JsonWrapper Local() => JsonUtility.FromJson<JsonWrapper>(File.ReadAllText(data + "/Json/file.json"));

    protected static T Con<T>(string nombre) where T : Component => new GameObject(nombre).AddComponent<T>();
    protected static TextMeshProUGUI Texto(string nombre) => Con<TextMeshProUGUI>(nombre);

    protected static GestorManagerController Manager()
    {
        var manager = Con<GestorManagerController>("ManagerGestor");
        manager.so_text = Texto("so_text");
        return manager;
    }

    protected static GestorMessageController Mensaje()
    {
        var mensaje = Con<GestorMessageController>("Message");
        mensaje.textoMessage = Texto("texto");
        mensaje.textConf = Texto("textConf");
        mensaje.textCancel = Texto("textCancel");
        mensaje.ButtonConf = new GameObject("ButtonConf", typeof(Button));
        mensaje.ButtonCancel = new GameObject("ButtonCancel", typeof(Button));
        mensaje.gameObject.SetActive(false);
        return mensaje;
    }

    // A free port on this machine, for a server that is started or, to be offline, left closed.
    protected static int PuertoLibre()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}

// Serves fixed files on 127.0.0.1 while the test runs.
public sealed class Servidor : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly Dictionary<string, byte[]> Archivos = new Dictionary<string, byte[]>();
    public readonly string Url;

    public Servidor(int port)
    {
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = await listener.GetContextAsync(); } catch { return; }
                byte[] body;
                lock (Archivos) Archivos.TryGetValue(c.Request.Url.AbsolutePath.TrimStart('/'), out body);
                c.Response.StatusCode = body == null ? 404 : 200;
                if (body != null) c.Response.OutputStream.Write(body);
                c.Response.Close();
            }
        });
    }

    public void Poner(string ruta, string texto) { lock (Archivos) Archivos[ruta] = System.Text.Encoding.UTF8.GetBytes(texto); }
    public void Dispose() => listener.Close();
}
