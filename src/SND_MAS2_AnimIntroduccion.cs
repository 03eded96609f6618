/*
 * Steps an intro animation on the Animator of "Canvas_Introduccion" back and forth by
 * tiempoAdelantarRetrazar, pausing after each jump. Update records the normalized time only while
 * playing, so repeated steps while paused build on the value the last step set. A forward step
 * past the end plays "New State", shows cuadroSeleccionPersonaje, hides the intro buttons and
 * deactivates CanvasIntro.
 */
using UnityEngine;

public class SND_MAS2_AnimIntroduccion : MonoBehaviour
{

    Animator anim;

    /// <summary>
    /// With 0.4, forward steps go 0 to 0.4 to 0.8, and the next press ends the intro because 0.8 is
    /// not below 0.6.
    /// </summary>
    public float tiempoAdelantarRetrazar = .4f;

    float animSpeedMultiplier = 1;

    AnimatorStateInfo animState;

    AnimationClip clip;

    float currentAnimationTimeNormalized;

    GameObject cuadroSeleccionPersonaje;
    GameObject canvasBtnsIntroduccion;

    public GameObject CanvasIntro;

    bool playing = false;
    bool animacionEnReversa = false;

    void Awake()
    {
        anim = GameObject.Find("Canvas_Introduccion").GetComponent<Animator>();
    }
    void Start()
    {
        cuadroSeleccionPersonaje = GameObject.Find("Image_cuadroSeleccionPersonaje");
        // Found before it is hidden, because GameObject.Find cannot locate inactive objects; the
        // reference lets FinAnimacionContexto show it again.
        cuadroSeleccionPersonaje.SetActive(false);
        canvasBtnsIntroduccion = GameObject.Find("Canvas_btns_Introduccion");
        // Speed stays at 0 until PlayAnimacion. ActivarAnimacion sets the trigger and the playing
        // flag but does not restore speed.
        PausarAnimacion();
    }

    void Update()
    {
        if (playing)
        {
            animState = anim.GetCurrentAnimatorStateInfo(0);
            currentAnimationTimeNormalized = animState.normalizedTime;
        }
    }

    public void ActivarAnimacion()
    {
        playing = true;
        anim.SetTrigger("IniciarAnimacion");

    }

    public void PlayAnimacion()
    {
        playing = true;
        anim.speed = 1;
    }

    public void PausarAnimacion()
    {
        playing = false;
        anim.speed = 0;
    }

    public void IrAPantallaAnteriorEnLaAnimacion()
    {

        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0f;
        }
        Debug.Log("anterior: " + tiempoAdelantarRetrazar.ToString());
        anim.Play("AnimIntroduccion", 0, currentAnimationTimeNormalized);

        PausarAnimacion();
    }

    public void IrAPantallaSiguienteEnLaAnimacion()
    {

        // Set only when no forward step is left. It then leads to the closing branch below instead
        // of replaying and pausing.
        bool finDeAnimacion = false;

        if (currentAnimationTimeNormalized < (1 - tiempoAdelantarRetrazar))
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            anim.Play("New State");

            Debug.Log("Ya no se puede adelantar mas");
            finDeAnimacion = true;
        }

        if (finDeAnimacion == false)
        {
            Debug.Log("siguiente: " + tiempoAdelantarRetrazar.ToString());
            anim.Play("AnimIntroduccion", 0, currentAnimationTimeNormalized);
        }



        if (finDeAnimacion == false)
        {
            PausarAnimacion();
        }
        else
        {
            FinAnimacionContexto();
            CanvasIntro.SetActive(false);
        }
    }

    public void FinAnimacionContexto()
    {
        cuadroSeleccionPersonaje.SetActive(true);
        canvasBtnsIntroduccion.SetActive(false);
    }

    public void CerrarApp()
    {
        Application.Quit();
    }

}
