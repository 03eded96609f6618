/*
 * Runs a card-draw game in which each draw gives a chip to Alicia on the left pile or to the
 * Sombrerero on the right. ExtraerCarta decides the winner through SacarCartas and stacks a
 * randomly chosen chip prefab on the winner's pile. It then updates the counters and card sprites,
 * plays the draw animation and blocks further draws for 0.3 s through puedoSacarCarta. Chips are
 * kept in fichas so NuevaSecuencia can destroy them and zero the counters. A sequence allows at
 * most 30 draws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS5_Nivel1Manager : MonoBehaviour
{
    [Header("Animaciones a reproducir")]
    [SerializeField]
    private Animator animCartas;

    [SerializeField]
    private Transform parentFichas;

    [Header("Sprites cartas a cambiar")]
    [SerializeField]
    private Sprite sprCartaRoja;
    [SerializeField]
    private Sprite sprCartaAzul;

    [Header("Sprite renderers")]
    [SerializeField]
    private SpriteRenderer sprRenderCartaIzquierda;
    [SerializeField]
    private SpriteRenderer sprRenderCartaDerecha;

    [Space]
    private Text txtAlicia;
    private Text txtSobrerero;

    //Lista de fichas
    private GameObject[] fichas = new GameObject[totalDeCartasQueSePuedenSacar];

    [Header("Prefabs fichas:")]
    [SerializeField]
    private GameObject ficha1;
    [SerializeField]
    private GameObject ficha2;
    [Header("Número de fichas totales: Debe ser par")]
    private int numeroTotalDeFichas;
    private int numeroFichasAlicia;
    private int numeroFichasSombrerero;

    /// <summary>
    /// Cleared while a draw runs and set again 0.3 s later by ResetearPuedoSacarCarta, so rapid
    /// clicks are ignored.
    /// </summary>
    public bool puedoSacarCarta = true;

    [Header("Máximo de cartas que se pueden sacar:")]
    private const int totalDeCartasQueSePuedenSacar = 30;

    // Start is called before the first frame update
    void Start()
    {
        //Referencias a los texts para saber el número de fichas
        txtAlicia = GameObject.Find("Text_Resultados_Alicia").GetComponent<Text>();
        txtSobrerero = GameObject.Find("Text_Resultados_Sombrerero").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Draws two of three cards, one true and two false, without replacement. Returns true only
    /// when both drawn are false. That happens with probability 2/3 × 1/2 = 1/3, so Alicia wins a
    /// third of the draws.
    /// </summary>
    private bool SacarCartas()
    {
        List<bool> listaDeCombinacion = new List<bool>();
        listaDeCombinacion.Add(false);
        listaDeCombinacion.Add(true);
        listaDeCombinacion.Add(false);

        bool[] arrBoolsCartas = new bool[2];
       

        int randomNum = Random.Range(0, listaDeCombinacion.Count);
        arrBoolsCartas[0] = listaDeCombinacion[randomNum];
        // Removing the first pick keeps the second draw from returning the same card.
        listaDeCombinacion.RemoveAt(randomNum);

        randomNum = Random.Range(0, listaDeCombinacion.Count);
        arrBoolsCartas[1] = listaDeCombinacion[randomNum];

        if(arrBoolsCartas[0] == false && arrBoolsCartas[1] == false)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void InstanciarFicha(GameObject objetoAInstanciar, Vector3 posFicha)
    {
        GameObject fichaInstanciada = Instantiate(objetoAInstanciar, posFicha, Quaternion.identity);
        fichaInstanciada.transform.parent = parentFichas;
        // Stored at the current numeroTotalDeFichas. ExtraerCarta increments that count only after
        // this call, so each draw fills the next slot.
        fichas[numeroTotalDeFichas] = fichaInstanciada;
    }

    public void ExtraerCarta()
    {
        if(numeroTotalDeFichas < totalDeCartasQueSePuedenSacar && puedoSacarCarta)
        {
            puedoSacarCarta = false;
            bool ganaAlicia = SacarCartas();
            Vector3 posFinalFicha;

            // Each chip on a pile sits 0.136 higher in y and 0.04 closer in z than the one below.
            // For example, the third Alicia chip (count 2) lands at (-5.15, -2.228, 3.92).
            float pasoEnZ = -0.04f;
            float zFicha = 4;
            float pasoEnY = 0.136f;

            // Picks between the two chip prefabs with even odds, independent of who wins.
            int randomF = Random.Range(0, 2);

            if (ganaAlicia)
            {
                posFinalFicha = new Vector3(-5.15f, - 2.5f + (numeroFichasAlicia*pasoEnY), zFicha + (numeroFichasAlicia * pasoEnZ));
                numeroFichasAlicia++;
            }
            else
            {
                posFinalFicha = new Vector3(5.15f, -2.5f + (numeroFichasSombrerero * pasoEnY), zFicha + (numeroFichasSombrerero * pasoEnZ));
                numeroFichasSombrerero++;
            }

            if(randomF == 0)
            {
                InstanciarFicha(ficha1, posFinalFicha);
            }
            else
            {
                InstanciarFicha(ficha2, posFinalFicha);
            }

            ActualizarTextos();

            CambiarSpritesCartasSacadas(ganaAlicia);

            animCartas.Play("AnimSacarCarta");

            Invoke("ResetearPuedoSacarCarta", 0.3f);

            numeroTotalDeFichas++;
            
        }

    }

    private void ActualizarTextos()
    {
        txtAlicia.text = numeroFichasAlicia.ToString();
        txtSobrerero.text = numeroFichasSombrerero.ToString();
    }

    /// <summary>
    /// A win for Alicia shows two red cards. Otherwise one red and one blue are shown, with the red
    /// one on the left or the right at random.
    /// </summary>
    private void CambiarSpritesCartasSacadas(bool ganaAlicia)
    {
        if (ganaAlicia)
        {
            sprRenderCartaDerecha.sprite = sprCartaRoja;
            sprRenderCartaIzquierda.sprite = sprCartaRoja;
        }
        else
        {
            int randomNum = Random.Range(0, 2);
            if(randomNum == 0)
            {
                sprRenderCartaDerecha.sprite = sprCartaRoja;
                sprRenderCartaIzquierda.sprite = sprCartaAzul;
            }
            else
            {
                sprRenderCartaIzquierda.sprite = sprCartaRoja;
                sprRenderCartaDerecha.sprite = sprCartaAzul;

            }
        }
    }


    public void ResetearPuedoSacarCarta()
    {
        puedoSacarCarta = true;
    }

    /// <summary>
    /// Zeroes the counts, destroys the stored chips and blanks both card sprites, then refreshes
    /// the texts. puedoSacarCarta is not touched here.
    /// </summary>
    public void NuevaSecuencia()
    {
        numeroFichasAlicia = 0;
        numeroFichasSombrerero = 0;
        numeroTotalDeFichas = 0;

        // Walks the whole array, not just the filled slots. Each slot is set to null so the next
        // sequence starts from an empty array.
        for (int indexDestruir = 0; indexDestruir < fichas.Length; indexDestruir++)
        {
            Destroy(fichas[indexDestruir]);
            fichas[indexDestruir] = null;
        }

        sprRenderCartaIzquierda.sprite = null;
        sprRenderCartaDerecha.sprite = null;

        ActualizarTextos();
    }
}
