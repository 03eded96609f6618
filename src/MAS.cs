using System.Collections.Generic;

/// <summary>
/// One resource (MAS) of the installed list or the catalogue. Serializable so JsonUtility can fill it.
/// </summary>
[System.Serializable]
public class MAS
{
    public string codigo;
    public string nombre;
    public string descripcionlarga;
    public List<string> capturas = new List<string>();
    public List<BotonPDF> documentos = new List<BotonPDF>();
    public int version;
    public string curso;
    public string nivel;
    public string descripcion;
    public string especificacion;
    public string ejecurricular;
    public string tipo;
    public Bundle bundle = new Bundle();
}
