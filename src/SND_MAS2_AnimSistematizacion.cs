/*
 * Lets a single Animator clip be scrubbed: it starts frozen, PlayAnimacion resumes it at 0.35
 * speed, and the step methods jump back or forward by 0.1 of the clip and freeze it again. Update
 * samples the normalized time only while playing, so each step moves from that last sample or from
 * the previous step.
 */
using UnityEngine;

public class SND_MAS2_AnimSistematizacion : MonoBehaviour
{
    public ChangeScene managerEscena;

    private Animator anim;
    private AnimatorStateInfo animState;
    private AnimationClip clip;
    float animSpeedMultiplier = 1f;
    float currentAnimationTimeNormalized;

    float tiempoAdelantarRetrazar = 0.1f;

    bool playing = false;
    bool animacionEnReversa = false;


    private void Awake()
    {
        anim = GetComponent<Animator>();
        // Speed zero keeps the Animator frozen until PlayAnimacion sets a non-zero speed;
        // ActivarAnimacion alone only fires the trigger and sets the playing flag.
        PausarAnimacion();
    }
    private void Start()
    {
    }

    private void Update()
    {
        if (playing)
        {

            animState = anim.GetCurrentAnimatorStateInfo(0);
            currentAnimationTimeNormalized = animState.normalizedTime;
            Debug.Log(currentAnimationTimeNormalized);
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
        anim.speed = 0.35f;
    }

    public void PausarAnimacion()
    {
        playing = false;
        anim.speed = 0;
    }

    public void IrAPantallaAnteriorEnLaAnimacion()
    {
        // Example with a step of 0.1: from 0.35 the target becomes 0.25, and from 0.05 it clamps
        // to 0 instead of going negative.
        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("animSistematizacion", 0, normalizedTime: currentAnimationTimeNormalized);

        Debug.Log("anterior: " + tiempoAdelantarRetrazar);
        PausarAnimacion();
    }

    public void IrAPantallaSiguienteEnLaAnimacion()
    {
        // Steps forward only while below 0.9; at 0.95 the time stays unchanged, so the same frame
        // is replayed and paused.
        if (currentAnimationTimeNormalized < 1f - tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }

        Debug.Log("Siguiente: " + tiempoAdelantarRetrazar);

        anim.Play("animSistematizacion", 0, normalizedTime: currentAnimationTimeNormalized);

        PausarAnimacion();
    }



    public void FinAnimacionContexto()
    {
        Debug.Log("SISTEMATIZACIÓN TERMINADA");
        // A finished run starts at level 1 again, as a first play does.
        SND_MAS2_GameManager.nivelActual = SND_MAS2_GameManager.Niveles.SinSetear;
        managerEscena.changeSceneString("SND_MAS2_MainMenu");

    }



}
