using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Part two: the player picks a box, then a path; the entered path index for each of the six boxes
/// must match respuestasEsperadas.
/// </summary>
public class MEDIA_MAS4_Nivel1_parte2_GameController : MonoBehaviour
{
    
    //USAMOS el número -1 ya que -1 está por fuera de los rangos que hay en la lista, para indicar que no hay respuesta 
    [SerializeField] private Animator animMensajeRespuesta;
    /// <summary>
    /// Static, so the selection is shared across instances and lasts across scene loads until it is
    /// set again.
    /// </summary>
    private static int recuadroRespuestaSeleccionado = -1;
    public Sprite spriteRecuadroSeleccionado;
    public Animator animEtiquetadoCaminos;
    
    //Orden que debe tener el jugador 
    private int[] respuestasEsperadas = new[] { 0, 3, 2, 4, 5, 1 };
    
    private bool cambioDeEscenaIniciado;

    
    
    //Se usan en MEDIA_MAS4_Nivel1_parte2_Recuadro Aqui se indica donde va cada etiqueta que el jugador seleccion en cada uno de los 6 recuadros
    public int[] respuestasIngresadas = new int[6]; 
    public GameObject[] recuadrosRespuesta = new GameObject[6]; 
    
    //Están ordenados de la misma forma que están las etiquetas
    public Sprite[] spritesCaminos = new Sprite[6];


    public void Validarrespuesta()
    {
        bool respuestaCorrecta = true;
       // All six boxes are compared; the default 0 only matches box 0.
       for (int i = 0; i < 6; i++) 
       {
           if (respuestasIngresadas[i] != respuestasEsperadas[i])
           {
               respuestaCorrecta = false;
           }
           
       }

       if (respuestaCorrecta)
       {
           // The flag keeps repeated correct presses from starting the scene change more than
           // once.
           if (!cambioDeEscenaIniciado)
           {
               animMensajeRespuesta.Play("Anim_MuyBien");
               StartCoroutine(IrAMainMenu());
               cambioDeEscenaIniciado = true;
           }
           
       }
       else
       {
           
           animMensajeRespuesta.Play("Anim_IntentaloDeNuevo");
       }
       
       Debug.Log(respuestaCorrecta);
    }

    IEnumerator IrAMainMenu()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("sceneManager").GetComponent<ChangeScene>().changeSceneString("MEDIA_MAS4_MainMenu");

    }
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Este es el número del rectángulo en concreto 
    public static void RectanguloRespuestaSeleccionado(int indexRecuadro)
    {
        recuadroRespuestaSeleccionado = indexRecuadro;
    }

    //El que manda es el jugador, que indexRecuadroSeleccionado (el que sirve, ignorar esto: para saber el numero de recuadro que se eligió antes de eligir el camino (ese de 1A hasta 3F ](se tenia que colocar el numero de recuadro ANTES DE ELEGIR EL CAMINO) [(No quise hacerlo de la otra forma porque no era tan confiable)]
    //Etiquetar Cuadro Selccionado es llamado cuando se presiona los caminos correspondientes
    public void EtiquetarCuadroSelccionado(int caminoRespuesta)
    {
        // Nothing happens until a box is chosen; caminoRespuesta must be 0 to 5 to index
        // spritesCaminos.
        if (recuadroRespuestaSeleccionado > -1) 
        {
            
            respuestasIngresadas[recuadroRespuestaSeleccionado] = caminoRespuesta; 

            
            // Child 1 of each box shows the path sprite and child 0 shows the selection highlight.
            recuadrosRespuesta[recuadroRespuestaSeleccionado].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = spritesCaminos[caminoRespuesta];

            MEDIA_MAS4_AbrirCerrarEtiquetarCamino.fondoEtiquetaAbierto = false;
            animEtiquetadoCaminos.Play("anim_CerrarSeleccionCaminos");
            MEDIA_MAS4_RecuadroCamino.eligiendoCamino = false;
            
        }
    }

    public void ApagarSpriteRecuadroSelccionado()
    {
        for (int i = 0; i < 6; i++)
        {
            
            if (i != recuadroRespuestaSeleccionado)
            {
                recuadrosRespuesta[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                recuadrosRespuesta[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Clears every box to -1, which never matches, so a correct answer needs all six boxes filled
    /// again.
    /// </summary>
    public void Quitar()
    {
        
        for (int i = 0; i < respuestasIngresadas.Length; i++)
        {
            respuestasIngresadas[i] = -1;
            recuadrosRespuesta[i].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
            recuadrosRespuesta[i].transform.GetChild(0).gameObject.SetActive(false);
            
        }
        
    }
}
