/*
 * Lets UI buttons drive one Animator by hand. Start takes the Animator on this object and disables
 * it, Play re-enables it at animSpeed, and Pause disables it again. Adelantar and Retroceder read
 * the current normalized time on layer 0 and replay "SistemAnim" one step later or earlier.
 */
using UnityEngine;

public class RTA_MEDIA2_SistemGM : MonoBehaviour
{
    /// <summary>
    /// Fraction of the clip's normalized length moved per step; Adelantar and Retroceder share it.
    /// </summary>
    public float tiempoAdelantarRetrazar = 0.1f;
    public float animSpeed = 0.45f;

    public Animator An_ThisAnimator;
    AnimatorStateInfo animState;
    float currentAnimationTimeNormalized;

    void Start()
    {
        An_ThisAnimator = gameObject.GetComponent<Animator>();
        An_ThisAnimator.enabled = false;
    }

    public void Pause()
    {
        An_ThisAnimator.enabled = false;
    }

    public void Play()
    {
        An_ThisAnimator.enabled = true;
        An_ThisAnimator.speed = animSpeed;
    }

    public void Adelantar()
    {
        animState = An_ThisAnimator.GetCurrentAnimatorStateInfo(0);
        currentAnimationTimeNormalized = animState.normalizedTime;
        // Steps forward only while a full step remains: with 0.1, a time of 0.85 becomes 0.95, but
        // 0.95 stays 0.95 and the clip is replayed from there.
        if (currentAnimationTimeNormalized < (1 - tiempoAdelantarRetrazar))
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        An_ThisAnimator.Play("SistemAnim", 0, currentAnimationTimeNormalized);
    }
    /// <summary>
    /// Moves back by tiempoAdelantarRetrazar and clamps to 0. With 0.1, a time of 0.05 becomes 0
    /// instead of -0.05. A finished clip's time, past 1, counts from the end, so 1.5 becomes 0.9.
    /// </summary>
    public void Retroceder()
    {
        animState = An_ThisAnimator.GetCurrentAnimatorStateInfo(0);
        currentAnimationTimeNormalized = Mathf.Min(animState.normalizedTime, 1);
        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }
        An_ThisAnimator.Play("SistemAnim", 0, currentAnimationTimeNormalized);
    }

}
