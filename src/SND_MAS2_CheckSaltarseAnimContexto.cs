/*
 * Skips the context animation once characters have been chosen: on Awake, if the static flag in
 * SND_MAS2_ControllerPersonajeElegido is set, every object in the first list is deactivated and
 * every object in the second list activated.
 */
using UnityEngine;

public class SND_MAS2_CheckSaltarseAnimContexto : MonoBehaviour
{
    [SerializeField] GameObject[] objetosAApagar;
    [SerializeField] GameObject[] objetosAPrender;

    void Awake()
    {
        CheckSaltarAnimContexto();
    }

    void Start()
    {

    }

    void CheckSaltarAnimContexto()
    {
        if (SND_MAS2_ControllerPersonajeElegido.personajesYaFueronElegidos)
        {
            foreach (GameObject item in objetosAApagar)
            {
                item.SetActive(false);
            }

            foreach (GameObject item in objetosAPrender)
            {
                item.SetActive(true);
            }
        }

    }
}
