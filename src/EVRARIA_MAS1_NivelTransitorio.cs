/*
 * Toggles an Animator between paused (speed 0) and playing (speed 1) and swaps the pause button's
 * sprite to match, using index 1 while paused and index 0 while playing. Start calls the toggle
 * once, so the animation begins paused.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EVRARIA_MAS1_NivelTransitorio : MonoBehaviour
{
    private bool animEnPausa;

    [SerializeField]
    private Animator animNivelTransitorio;

    [SerializeField]
    private Image imagenBtnPausa;

    [SerializeField]
    private Sprite[] spritesBtnPausa = new Sprite[2];

    void Start()
    {
        PausaOnOffAnimTransitorio();
    }

    public void PausaOnOffAnimTransitorio()
    {
        if (!animEnPausa)
        {
            animNivelTransitorio.speed = 0;
            animEnPausa = true;
            imagenBtnPausa.sprite = spritesBtnPausa[1];
        }
        else
        {
            animNivelTransitorio.speed = 1;
            animEnPausa = false;
            imagenBtnPausa.sprite = spritesBtnPausa[0];
        }

    }
}
