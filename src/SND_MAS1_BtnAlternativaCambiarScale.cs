/*
 * Highlights this button against its paired one. This button is stretched to 1.2 in height and its
 * first child is set to 0.8, while the other button and its first child go back to scale 1.
 */
using UnityEngine;

public class SND_MAS1_BtnAlternativaCambiarScale : MonoBehaviour
{

    [SerializeField] private RectTransform rectTOtroBoton;

    public void CambiarEscalaObjeto()
    {
        RectTransform localRectT = gameObject.GetComponent<RectTransform>();
        localRectT.localScale = new Vector2(1, 1.2f);
        rectTOtroBoton.localScale = new Vector2(1, 1);
        localRectT.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(1, 0.8f);
        rectTOtroBoton.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(1, 1);
    }
}
