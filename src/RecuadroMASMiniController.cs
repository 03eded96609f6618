using TMPro;
using UnityEngine;

/// <summary>
/// The small resource box: what BuscadorController.filtrarMini filters and EjesCurricularesMiniController counts.
/// </summary>
public class RecuadroMASMiniController : MonoBehaviour
{
    public TextMeshProUGUI titulo;
    public TextMeshProUGUI especificacion;
    public string ejecurricular;
}
