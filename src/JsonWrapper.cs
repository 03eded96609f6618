using System.Collections.Generic;

/// <summary>
/// The launcher's settings file and the published catalogue share this shape. Serializable so
/// JsonUtility can fill it.
/// </summary>
[System.Serializable]
public class JsonWrapper
{
    public bool primeruso;
    public string urljson;
    public int gestoractual;
    public List<MAS> MAS = new List<MAS>();
}
