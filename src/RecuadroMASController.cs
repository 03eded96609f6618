using TMPro;
using UnityEngine;

/// <summary>
/// A resource box: what BuscadorController filters and EjesCurricularesController counts.
/// </summary>
public class RecuadroMASController : MonoBehaviour
{
    public TextMeshProUGUI titulo;
    public TextMeshProUGUI descripcion;
    public TextMeshProUGUI especificacion;
    public string ejecurricular;
    public string tipo;
}
