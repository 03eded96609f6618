// Test helpers: a fresh engine and data folder for each test, a local web server on 127.0.0.1, and
// the objects that a scene would hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test classes derive from this. xUnit builds a new instance per test, so the constructor and
/// Dispose run around every test with a Host reset. The assembly attribute above runs tests one at
/// a time because Host is used through static members and GameObject.all is a static list.
/// </summary>
public abstract class Escena : IDisposable
{
    /// <summary>
    /// A new folder name per instance, from a GUID, so tests do not share files.
    /// </summary>
    protected readonly string data = Path.Combine(Path.GetTempPath(), "gestor-test-" + Guid.NewGuid().ToString("N"));

    protected Escena()
    {
        Host.Reset();
        Directory.CreateDirectory(data + "/Json");
        Host.DataPath = data;
    }

    public virtual void Dispose()
    {
        // The exceptions are copied before Host.Reset. The assertion comes last, so the reset and
        // folder removal still happen when it fails.
        var errores = Host.Exceptions.ToArray();
        Host.Reset();
        Directory.Delete(data, true);
        Assert.Empty(errores);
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

    /// <summary>
    /// The dialog gets its three texts and two button objects, each holding a Button, and is then
    /// deactivated.
    /// </summary>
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

    // A field as the scene or the script holds it, public or not.
    protected static object Campo(object o, string nombre) => Buscar(o, nombre).GetValue(o);
    protected static void Poner(object o, string nombre, object valor) => Buscar(o, nombre).SetValue(o, valor);
    /// <summary>
    /// Walks up the base types because GetField with NonPublic does not return private fields
    /// declared in a base class. An unknown name throws ArgumentException carrying that name.
    /// </summary>
    static FieldInfo Buscar(object o, string nombre)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo f) return f;
        throw new ArgumentException(nombre);
    }

    // Wires every empty scene reference of a script (objects, components, sprites; arrays get
    // `largo` of them) to a new placeholder, as the scene's own objects would be.
    protected static void Cablear(Component c, int largo = 5)
    {
        // Stops at MonoBehaviour, so only fields declared by the script's own classes are wired.
        // DeclaredOnly keeps each level from listing inherited fields again.
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                object v = f.GetValue(c);
                Type tipo = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                // Skips fields the scene would not fill: those neither public nor marked
                // SerializeField, and those whose type or element type does not derive from
                // UnityEngine.Object.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !typeof(UnityEngine.Object).IsAssignableFrom(tipo)) continue;
                // A GameObject field gets a new object named after the field, a component field
                // gets a new object holding that component, and any other type, such as a Material
                // or Sprite, gets a plain instance. For example, a Button[] field botones with
                // largo 4 gets objects botones0 to botones3.
                object Nuevo(string n) => tipo == typeof(GameObject) ? new GameObject(n)
                    : typeof(Component).IsAssignableFrom(tipo) ? new GameObject(n).AddComponent(tipo) : Activator.CreateInstance(tipo);
                // A single reference already set by the test is kept, so tests set such references
                // before calling this.
                if (!f.FieldType.IsArray) { if (v == null) f.SetValue(c, Nuevo(f.Name)); continue; }
                // A non-empty array is kept and only its null slots are filled. A null or empty
                // array is replaced by a new one of largo elements.
                var arreglo = v as Array is Array a && a.Length > 0 ? a : Array.CreateInstance(tipo, largo);
                for (int i = 0; i < arreglo.Length; i++) if (arreglo.GetValue(i) == null) arreglo.SetValue(Nuevo(f.Name + i), i);
                f.SetValue(c, arreglo);
            }
    }

    // A blank PNG placeholder: only the signature and the header that gives its size.
    protected static void Png(string ruta, int ancho, int alto)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(ruta));
        var bytes = new byte[33];
        new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(bytes, 0);
        // Width and height are written big-endian at offsets 16 and 20; the remaining bytes stay
        // zero.
        BitConverter.GetBytes(IPAddress.HostToNetworkOrder(ancho)).CopyTo(bytes, 16);
        BitConverter.GetBytes(IPAddress.HostToNetworkOrder(alto)).CopyTo(bytes, 20);
        File.WriteAllBytes(ruta, bytes);
    }

    // A free port on this machine, for a server that is started or, to be offline, left closed.
    protected static int PuertoLibre()
    {
        // Port 0 lets the system pick a free port. The listener is stopped at once, so the port is
        // open for a Servidor or stays closed so that requests to it fail.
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
                // GetContextAsync throws once Dispose closes the listener, which ends the loop.
                try { c = await listener.GetContextAsync(); } catch { return; }
                byte[] body;
                // The key is the request path without its leading slash: a request for
                // /Json/a.json looks up Json/a.json. A missing key gives 404 with no body. The
                // lock guards against Poner running on the test thread.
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
