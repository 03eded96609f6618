/*
 * Plays a between-level animation chosen from SND_MAS2_GameManager.nivelActual and shows
 * imagenNene or imagenNena according to SND_MAS2_ControllerPersonajeElegido.personajeElegido.
 * Start plays the chosen state and pauses it at once by setting speed to 0. While playing, Update
 * copies the current normalized time. Each step method moves from that value by
 * tiempoAdelantarRetrazar, replays the "Animacion" state at the new time and pauses again.
 */
using UnityEngine;

public class SND_MAS2_AnimEntreNiveles : MonoBehaviour
{

    Animator anim;

    string animToPlay = "";

    AnimatorStateInfo animState;

    AnimationClip clip;

    float animSpeedMultiplier = 1;

    float currentAnimationTimeNormalized;

    /// <summary>
    /// Each step is .016 of the clip; on a 10-second clip that is 0.16 s.
    /// </summary>
    float tiempoAdelantarRetrazar = .016f;

    [SerializeField] GameObject imagenNene, imagenNena;
    [SerializeField] GameObject btnPlay;
    [SerializeField] GameObject btnPause;

    bool playing = false;
    bool animacionEnReversa = false;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        SeleccionarAnimSegunNivel();
        anim.Play(animToPlay);
        PrenderImagenPersonajeAnimEntreNivelesSegunPersonajeElegido();
        PausarAnimacion();
    }

    void SeleccionarAnimSegunNivel()
    {
        // Levels without a case leave animToPlay empty.
        switch (SND_MAS2_GameManager.nivelActual)
        {
            default:
                return;
            case SND_MAS2_GameManager.Niveles.Nivel1:
                animToPlay = "animNivel" + 1;
                return;
            case SND_MAS2_GameManager.Niveles.Nivel2:
                animToPlay = "animNivel" + 2;
                return;
            case SND_MAS2_GameManager.Niveles.Nivel3:
                animToPlay = "animNivel" + 3;
                return;
        }
    }

    void PrenderImagenPersonajeAnimEntreNivelesSegunPersonajeElegido()
    {
        // Values other than 1 or 2 show neither image.
        if (SND_MAS2_ControllerPersonajeElegido.personajeElegido == 1)
        {
            imagenNene.SetActive(true);
            return;
        }
        if (SND_MAS2_ControllerPersonajeElegido.personajeElegido == 2)
        {
            imagenNena.SetActive(true);
            return;
        }
    }

    void Update()
    {

        // Sampled only while playing, so repeated steps while paused build on the value the last
        // step set: 0.5 becomes 0.516, then 0.532.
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

        // At or below one step, the time snaps to 0 instead of going negative.
        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0f;
        }

        anim.Play("Animacion", 0, currentAnimationTimeNormalized);

        // Pausing right after the jump holds the frame at the new time.
        PausarAnimacion();
    }

    /// <summary>
    /// Past the last step it plays "New State" and resumes, leaving the stepped clip behind.
    /// </summary>
    public void IrAPantallaSiguienteEnLaAnimacion()
    {

        // With .016, a forward step is allowed only below 0.984. From there on, the clip is left
        // for "New State" and speed goes back to 1.
        if (currentAnimationTimeNormalized < (1 - tiempoAdelantarRetrazar))
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            anim.Play("New State");
            PlayAnimacion();
            return;
        }

        anim.Play("Animacion", 0, currentAnimationTimeNormalized);

        PausarAnimacion();


    }

    public void FinAnimacionContexto()
    {
        imagenNena.SetActive(false);
        imagenNene.SetActive(false);
        btnPause.SetActive(false);
        btnPlay.SetActive(false);
    }
}
