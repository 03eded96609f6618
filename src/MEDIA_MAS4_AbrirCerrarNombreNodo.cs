/*
 * Opens and closes the node-naming panel with an animation and a dark backdrop, and keeps the
 * shared MEDIA_MAS4_Nodo.eligiendoEtiqueta flag in step with the private open flag.
 */
using UnityEngine;

public class MEDIA_MAS4_AbrirCerrarNombreNodo : MonoBehaviour
{
    public Animator animatorImagenNombrarNodos;
    [SerializeField]
    private GameObject fondoNegroSeleccionEtiquetaCamino;
    /// <summary>
    /// Picks the direction of the next toggle; it starts false, so the first call opens the panel.
    /// </summary>
    private bool seleccionNombreNodoAbierta;

    public void AbrirCerrarSeleccionNombreNodos()
    {
        // Does nothing while no node is selected, since -1 marks no selection.
        if(MEDIA_MAS4_Nodo.nodoSeleccionado > -1)
        {
            if (seleccionNombreNodoAbierta == false)
            {
                animatorImagenNombrarNodos.Play("Anim_AbrirSeleccionNombreNodo");
                seleccionNombreNodoAbierta = true;
                fondoNegroSeleccionEtiquetaCamino.SetActive(true);
                MEDIA_MAS4_Nodo.eligiendoEtiqueta = true;
            }
            else
            {
                animatorImagenNombrarNodos.Play("Anim_CerrarSeleccionNodo");
                seleccionNombreNodoAbierta = false;
                fondoNegroSeleccionEtiquetaCamino.SetActive(false);
                MEDIA_MAS4_Nodo.eligiendoEtiqueta = false;
            }
        }
    }

    /// <summary>
    /// Closes without checking the selection or the flag, so the next toggle opens again.
    /// </summary>
    public void CerrarSeleccionNombreNodos()
    {
        animatorImagenNombrarNodos.Play("Anim_CerrarSeleccionNodo");
        seleccionNombreNodoAbierta = false;
        fondoNegroSeleccionEtiquetaCamino.SetActive(false);
        MEDIA_MAS4_Nodo.eligiendoEtiqueta = false;
    }
}
