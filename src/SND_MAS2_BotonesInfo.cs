/*
 * Shows or hides an info panel by playing named Animator states, writing the given text into the
 * panel's Text when showing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SND_MAS2_BotonesInfo : MonoBehaviour
{
    [SerializeField]
    Animator anim;

    [SerializeField]
    Text txt;

    public void MostrarInfo(string text)
    {
        anim.Play("MostrarInfo");
        txt.text = text;
    }

    public void EsconderInfo()
    {
        anim.Play("EsconderInfo");
    }
}
