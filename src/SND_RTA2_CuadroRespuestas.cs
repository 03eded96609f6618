/*
 * Holds the question and answer UI references. Awake caches each question object's
 * SND_RTA2_PreguntasF2 component in Preguntas at the same index, then hides that object. Preguntas
 * needs at least as many slots as G_Preguntas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class SND_RTA2_CuadroRespuestas : MonoBehaviour
{
    public TMP_Text Tx_Pregunta0;
    public List<Image> Im_Preguntas;

    public Image[] Im_RespuestaIm;
    public TMP_Text[] S_RespuestaS;

    public GameObject[] G_Preguntas;
    public SND_RTA2_PreguntasF2[] Preguntas;

    private void Awake()
    {
        for (int i = 0;i< G_Preguntas.Length ; i++)
        {
            Preguntas[i] = G_Preguntas[i].GetComponent<SND_RTA2_PreguntasF2>();
            G_Preguntas[i].SetActive(false);
        }
    }
}
