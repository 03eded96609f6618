using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the overlay on this object towards the given alpha (0 clear, 1 covered). fadeFinished turns
/// true when it gets there and false again as soon as a new fade begins.
/// </summary>
public class FadeController : MonoBehaviour
{
    public float duracion = 0.5f;
    public bool fadeFinished;
    float alpha;
    float alphaFinal;

    public void BeginFade(int alphaFinal)
    {
        this.alphaFinal = alphaFinal;
        alpha = 1 - alphaFinal;
        fadeFinished = false;
    }

    void Update()
    {
        if (fadeFinished)
        {
            return;
        }
        float paso = Time.deltaTime / duracion;
        alpha = alphaFinal > alpha ? Mathf.Min(alpha + paso, alphaFinal) : Mathf.Max(alpha - paso, alphaFinal);
        Image overlay = GetComponent<Image>();
        if (overlay)
        {
            overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, alpha);
        }
        fadeFinished = alpha == alphaFinal;
    }
}
