/*
 * Toggles the path-selection panel: each call plays the open or close animation, shows or hides
 * the dark backdrop, and flips the private flag that picks the next direction.
 */
using UnityEngine;

public class MEDIA_MAS4_AbrirCerrarSeleccionCaminos : MonoBehaviour
{
    public Animator animatorImagenSeleccionCaminos;
    [SerializeField]
    private GameObject fondoNegroSeleccionEtiquetaCamino;
    private bool seleccionCaminosAbierta;

    public void AbrirCerrarSeleccionCaminos()
    {
        if(seleccionCaminosAbierta == false)
        {
            animatorImagenSeleccionCaminos.Play("Anim_AbrirSeleccionCaminos");
            seleccionCaminosAbierta = true;
            fondoNegroSeleccionEtiquetaCamino.SetActive(true);
        }
        else
        {
            animatorImagenSeleccionCaminos.Play("Anim_CerrarSeleccionCaminos");
            seleccionCaminosAbierta = false;
            fondoNegroSeleccionEtiquetaCamino.SetActive(false);
        }
    }

    /// <summary>
    /// Forces the closed state whatever the flag holds, so a later toggle opens the panel again.
    /// </summary>
    public void CerrarSeleccionCaminos()
    {
        animatorImagenSeleccionCaminos.Play("Anim_CerrarSeleccionCaminos");
        seleccionCaminosAbierta = false;
        fondoNegroSeleccionEtiquetaCamino.SetActive(false);
    }
}
