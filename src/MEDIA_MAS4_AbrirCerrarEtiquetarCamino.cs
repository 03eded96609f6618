using UnityEngine;

public class MEDIA_MAS4_AbrirCerrarEtiquetarCamino : MonoBehaviour
{
    /// <summary>
    /// Static, so the open or closed state is shared by every instance; Start closes it when the
    /// scene loads, as the panel starts closed.
    /// </summary>
    public static bool fondoEtiquetaAbierto;
    [SerializeField]
    private Animator animEtiquetadoCamino;
    

    // Start is called before the first frame update
    void Start()
    {
        fondoEtiquetaAbierto = false;
        MEDIA_MAS4_RecuadroCamino.eligiendoCamino = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AbrirCerrarEtiquetadoCamino()
    {
        // Each call flips the panel and keeps the path-picking flag in step with it.
        if(fondoEtiquetaAbierto == false)
        {
            animEtiquetadoCamino.Play("anim_AbrirSeleccionCaminos");
            fondoEtiquetaAbierto = true;
            MEDIA_MAS4_RecuadroCamino.eligiendoCamino = true;
        }
        else
        {
            animEtiquetadoCamino.Play("anim_CerrarSeleccionCaminos");
            fondoEtiquetaAbierto = false;
            MEDIA_MAS4_RecuadroCamino.eligiendoCamino = false;
        }
    }
}
