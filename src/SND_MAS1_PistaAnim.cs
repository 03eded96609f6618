/*
 * Pauses and resumes this object's Animator from a single button by switching its speed between 0
 * and 1. It also swaps the button image: sprite 1 while paused, sprite 0 while playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SND_MAS1_PistaAnim : MonoBehaviour
{

    private Animator animCanvasPista;
    public bool animPistaEnPausa;
    [SerializeField] private Sprite[] spritesBtnPausa = new Sprite[2];
    [SerializeField] private Image imagenBtnPausa;

    private void Awake()
    {
        animCanvasPista = GetComponent<Animator>();
    }

    void Start()
    {

    }

    void Update()
    {

    }


    public void PausaOnOffPista()
    {

        if (animPistaEnPausa == false)
        {
            animCanvasPista.speed = 0;
            animPistaEnPausa = true;
            imagenBtnPausa.sprite = spritesBtnPausa[1];
            return;
        }
        else
        {
            animCanvasPista.speed = 1;
            animPistaEnPausa = false;
            imagenBtnPausa.sprite = spritesBtnPausa[0];
            return;
        }

    }

    /// <summary>
    /// Clears only the flag. The Animator speed and the button sprite stay as they are, so the next
    /// toggle takes the pause branch.
    /// </summary>
    public void ResetEstadoPista()
    {
        animPistaEnPausa = false;
    }

}
