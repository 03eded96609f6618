using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;
using UnityEngine.UI;


/// <summary>
/// Checks the player's tree from Nodo_0: it orders the nodes breadth first, then compares the count
/// and the labels with nodosRespuestaEsperada and plays one feedback animation.
/// </summary>
public class MEDIA_MAS4_LeerRespuesta : MonoBehaviour
{
    [SerializeField] private MEDIA_MAS4_Nodo primerNodo;
    
    public GameObject btn_validar;
    public GameObject btn_continuar;

    private bool continuar;

    public List<MEDIA_MAS4_Nodo> nodosOrdenados = new List<MEDIA_MAS4_Nodo>();

    
    
    /// <summary>
    /// Smaller four-node table, used only by ValidarRespuesta for its count check; the feedback
    /// path never reads it.
    /// </summary>
    private List<MEDIA_MAS4_NodoRespuestaEsperada> nodosRespuestaEsperadaPrueba = new List<MEDIA_MAS4_NodoRespuestaEsperada>
    {
        new MEDIA_MAS4_NodoRespuestaEsperada
        {
            numeroNodo = 0,
            etiquetaRespuesta = 0, //No es valiable 
            nodoConectado1 = 1,
            nodoConectado2 = 2
        },
        new MEDIA_MAS4_NodoRespuestaEsperada
        {
            numeroNodo = 1,
            etiquetaRespuesta = 1,
            nodoConectado1 = 3,
            nodoConectado2 = 4
        },
        new MEDIA_MAS4_NodoRespuestaEsperada
        {
            numeroNodo = 2,
            etiquetaRespuesta = 3,
            nodoConectado1 = 5,
            nodoConectado2 = 6
        },
        new MEDIA_MAS4_NodoRespuestaEsperada
        {
            numeroNodo = 3,
            etiquetaRespuesta = 2,
            nodoConectado1 = 7,
            nodoConectado2 = -1
        }
        
    };
    
    //Número Maxmo de Nodos que hay en la primera parte del juego
    //Porque le jugador tiene que aprender que deben haber 18 nodos, no 18 nodos por ahora en el diagrama sino 18 nodos totales
    //Se ordena de forma separada, los LISTA nodosRespuestaEsperadaArbol (esta de coment) y la lista nodosRespuestaEsperada
    //La lista .etiquetaRespuesta tiene las etiquetas en orden inverso ya que desde el nodo_inicial() va hacia arriba pero en el script ya están asignados en orden
    private List<MEDIA_MAS4_NodoRespuestaEsperada> nodoRespuestaEsperadaArbol = new List<MEDIA_MAS4_NodoRespuestaEsperada>
    {
        
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 1}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 3},       
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 2},         
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 4},         
        
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 5}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8},   
        
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 5},   
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 7},
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8},    
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8},

        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 4}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 6},
        
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 5}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 7}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8},
        
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 7}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{etiquetaRespuesta = 8},
    };

    //numero de nodo por numero (numero de nodo) == lugar en la lista
    //Toca especificar a que nodo pertenece la respuesta que necesitamos evaluar
    //numero de nodo ordenado = mapa en el que el nodo 0 = inicial, nodo 1 = primero a la izquierda & nodo 2 = primer a la derecha y nodo 3 = segundo a la izquierda, etc...
    //[Hay que tener en cuenta que la lista que nos sirve para comparar es la de NODOS ORDENADOS]
    private List<MEDIA_MAS4_NodoRespuestaEsperada> nodosRespuestaEsperada = new List<MEDIA_MAS4_NodoRespuestaEsperada>
    {
        //En .etiquetaRespuesta() está en orden inverso la respuesta

        //NODO INICIAL 
        new MEDIA_MAS4_NodoRespuestaEsperada{ cantidadDeNodosALosQueConecto = 2, numeroNodo = 0, etiquetaRespuesta = 0, nodoConectado1 = 1, nodoConectado2 = 2},
        
        //Primera rama (hacia abajo)
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 2, numeroNodo = 1, etiquetaRespuesta = 1,  nodoConectado1 = 3, nodoConectado2 = 4},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 2, numeroNodo = 2, etiquetaRespuesta = 3, nodoConectado1 = 5, nodoConectado2 = 6},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 3, etiquetaRespuesta = 2, nodoConectado1 = 7, nodoConectado2 = -1},
        
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 2, numeroNodo = 4, etiquetaRespuesta = 4, nodoConectado1 = 8, nodoConectado2 = 9}, 
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 2, numeroNodo = 5, etiquetaRespuesta = 4, nodoConectado1 = 10, nodoConectado2 = 11}, 

        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 6, etiquetaRespuesta = 6, nodoConectado1 = 12, nodoConectado2 = -1},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 7, etiquetaRespuesta = 5, nodoConectado1 = 13, nodoConectado2 = -1},

        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 8, etiquetaRespuesta = 5, nodoConectado1 = 14, nodoConectado2 = -1},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 9, etiquetaRespuesta = 7, nodoConectado1 = 15, nodoConectado2 = -1},
        
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 10, etiquetaRespuesta = 5, nodoConectado1 = 16, nodoConectado2 = -1},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 11, etiquetaRespuesta = 7, nodoConectado1 = 17, nodoConectado2 = -1},
        
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 1, numeroNodo = 12, etiquetaRespuesta = 7, nodoConectado1 = 18, nodoConectado2 = -1},


        //Último Nodo Ordenados
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 13, etiquetaRespuesta = 8},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 14, etiquetaRespuesta = 8},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 15, etiquetaRespuesta = 8},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 16, etiquetaRespuesta = 8},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 17, etiquetaRespuesta = 8},
        new MEDIA_MAS4_NodoRespuestaEsperada{cantidadDeNodosALosQueConecto = 0, numeroNodo = 18, etiquetaRespuesta = 8},

    };

    /// <summary>
    /// noHayRespuesTodavia is the resting state; PrintMotivoDeEquivocacion resets to it after every
    /// check, so each check must set a reason again.
    /// </summary>
    enum MotivosEquivocacionJugador {noHayRespuesTodavia, noMeEquivoque, etiquetaEquivocada, cantidadDeNodoMuyGrande, cantidadDeNodosMuyPocos}
    [SerializeField] private Animator animMensajesRespuesta;
    private MotivosEquivocacionJugador meEquivoquePor;
    
    //Primera Valoracion 
    private void Start()
    {
        StartCoroutine(Init());
    }

    private void Update()
    {

    }

    IEnumerator Init()
    {
        // The wait leaves time for Nodo_0 to exist in the scene; Validar before this runs would
        // use a null primerNodo.
        yield return new WaitForSeconds(0.4f);
        
        //Encuentra el primer nodo en la escena
        primerNodo = GameObject.Find("Nodo_0").GetComponent<MEDIA_MAS4_Nodo>();
    }

    //Este se llama cuando se presiona el boton validar
    public void Validar()
    {
        //el primer nodo es el que siempre va a ser parte de la lista de nodos Ordenados por eso se agrega en este momento
        nodosOrdenados.Clear();
        // Validar rebuilds nodosOrdenados depth first, but RevisarRespuesta replaces it with the
        // breadth-first list before comparing.
        nodosOrdenados.Add(primerNodo);
        AgregarNodoALista(primerNodo);
        
        // The check runs as a coroutine, so the result shows a few frames after the button press.
        StartCoroutine(RevisarRespuesta());
    }

    /// <summary>
    /// esValida is never set to true, so this always returns false; a matching count only logs a
    /// message.
    /// </summary>
    public bool ValidarRespuesta()
    {
        bool esValida = false;

        if (MEDIA_MAS4_GameController.nodosTotales.Count == nodosRespuestaEsperadaPrueba.Count)
        {
            Debug.Log("Numero de nodos correcto");
        }
        else
        {
            esValida = false;
            Debug.Log("Numero de nodo INCORRECTO");
        }
        
        
        return esValida;
    } 

    //Aqui se puede añadir los nodos a la lista de forma que sea Ordenada
    private void AgregarNodoALista(MEDIA_MAS4_Nodo nodoInicial)
    {
        
        // Nodes with more than two children are logged and their branches are not added.
        if (nodoInicial.nodosDelNodo.Count > 0)
        {
         
            if (nodoInicial.nodosDelNodo.Count == 1)
            {
                nodosOrdenados.Add(nodoInicial.nodosDelNodo[0]);
                AgregarNodoALista(nodoInicial.nodosDelNodo[0]);
            }
            else if(nodoInicial.nodosDelNodo.Count == 2)
            {
                nodosOrdenados.Add(nodoInicial.nodosDelNodo[0]);
                nodosOrdenados.Add(nodoInicial.nodosDelNodo[1]);
                
                AgregarNodoALista(nodoInicial.nodosDelNodo[0]);
                AgregarNodoALista(nodoInicial.nodosDelNodo[1]);
            }
            else
            {
                Debug.Log("Terminé esta rama");
            }
        }
        else
        {
            Debug.Log("No quedan nodos en esta rama");
        }
    }
    /// <summary>
    /// Walks the player's tree breadth first, using entry i of nodosRespuestaEsperada as the answer
    /// for the i-th node reached, so the expected table must itself be in breadth-first order.
    /// </summary>
    private void OrdenarListaDeNodos(MEDIA_MAS4_Nodo nodoInicial)
    {
        List<MEDIA_MAS4_Nodo> nodosTotales2 = new List<MEDIA_MAS4_Nodo>();
        
        nodosTotales2.Add(nodoInicial);

        

        // The list grows while it is read, so the loop ends when no more children were appended; a
        // node whose child count or labels do not match adds none of its children, and the result
        // comes out shorter than 19.
        for (int i = 0; i < nodosTotales2.Count; i++)
        {
            
            // The 19-entry table is indexed with i, so a player tree that reaches more than 19
            // nodes here would go past its end.
            if (nodosRespuestaEsperada[i].cantidadDeNodosALosQueConecto == nodosTotales2[i].nodosDelNodo.Count)
            {
                if (nodosTotales2[i].nodosDelNodo.Count == 2)
                {
                    // Both children are checked against the two expected labels; for example, node
                    // 0 expects 1 and 3, so a child labelled 3 at slot 0 makes the code swap the
                    // children.
                    if (nodosTotales2[i].nodosDelNodo[0].etiquetaLugarNodo == nodosRespuestaEsperada[nodosRespuestaEsperada[i].nodoConectado1].etiquetaRespuesta || nodosTotales2[i].nodosDelNodo[0].etiquetaLugarNodo == nodosRespuestaEsperada[nodosRespuestaEsperada[i].nodoConectado2].etiquetaRespuesta)
                    {
                        if (nodosTotales2[i].nodosDelNodo[0].etiquetaLugarNodo == nodosRespuestaEsperada[nodosRespuestaEsperada[i].nodoConectado1].etiquetaRespuesta)
                        {
                            nodosTotales2.Add(nodosTotales2[i].nodosDelNodo[0]);
                            nodosTotales2.Add(nodosTotales2[i].nodosDelNodo[1]);
                        }
                        else
                        {
                            MEDIA_MAS4_Nodo tempNodoDer = nodosTotales2[i].nodosDelNodo[0];
                            MEDIA_MAS4_Nodo tempNodoIzq = nodosTotales2[i].nodosDelNodo[1];

                            // The swap changes the player's node itself, so the left/right order
                            // of nodosDelNodo stays changed after the check.
                            nodosTotales2[i].nodosDelNodo[0] = tempNodoIzq;
                            nodosTotales2[i].nodosDelNodo[1] = tempNodoDer;
                            
                            nodosTotales2.Add(nodosTotales2[i].nodosDelNodo[0]);
                            nodosTotales2.Add(nodosTotales2[i].nodosDelNodo[1]);
                        }
                    }
                }
                else if (nodosTotales2[i].nodosDelNodo.Count == 1)
                {
                    // A single-child node whose child has the wrong label adds nothing more, which
                    // cuts that branch short.
                    if (nodosTotales2[i].nodosDelNodo[0].etiquetaLugarNodo == nodosRespuestaEsperada[nodosRespuestaEsperada[i].nodoConectado1].etiquetaRespuesta)
                    {
                        nodosTotales2.Add(nodosTotales2[i].nodosDelNodo[0]);
                    }
                    else
                    {
                        Debug.Log("Respuesta equivocada");
                    }
                }
                else
                {
                    Debug.Log("No quedan nodos en este nodo");
                }
                
            }
            else
            {
                Debug.Log("RESPUESTA INCORRECTA");
            }
        }

        //LAS RESPUESTAS ESTÁN AL REVÉS, EMPIEZA DESDE EL ÚLTIMO NODO PORQUE ASÍ ES BASTANTE MÁS FÁCIL COMPARAR Y ASIGNAR LOS COLORES Y TODO ESO SIN COMPLICARME LÍMITAR LA CANTIDAD DE HIJOS DE CADA NODO A 2
        
        nodosOrdenados = nodosTotales2;

        for (int i = 0; i < nodosOrdenados.Count; i++)
        {
            Debug.Log(nodosOrdenados[i].etiquetaLugarNodo);
        }
    }

    private IEnumerator RevisarRespuesta()
    {
        // The short waits split ordering and comparing across frames.
        yield return new WaitForSeconds(0.05f);
        
        OrdenarListaDeNodos(primerNodo);
        
        yield return new WaitForSeconds(0.05f);
        
        bool nodosIguales = false; //Si TRUE es porque son iguales nodos Esperados con los que creó el jugador
        // The same count is needed first because the labels are compared by position.
        if (nodosOrdenados.Count == nodosRespuestaEsperada.Count ) //Si la compración de los nodos en la lista es la misma se mira la etiqueta
        {
            
            nodosIguales = true;

            
            for (int i = 0; i < nodosOrdenados.Count; i++)
            {
                
                if (nodosOrdenados[i].etiquetaLugarNodo != nodosRespuestaEsperada[i].etiquetaRespuesta)
                {
                    Debug.Log("Respuesta equivocada");

                    nodosIguales = false;
                    meEquivoquePor = MotivosEquivocacionJugador.etiquetaEquivocada;
                    break;
                }
                else
                {
                    meEquivoquePor = MotivosEquivocacionJugador.noMeEquivoque;
                }
            }
            
            Debug.Log("Respuesta correcta? : " + nodosIguales);
            
        }
        else                                                        //...Si no sí es superior o inferior la lista de nodos Creados por el Jugador
        {
            Debug.Log("Cantidad de Nodos: " + nodosOrdenados.Count);
            Debug.Log("CANTIDAD DE NODOS DIFERENTE");
            
            // The count of all nodes in the scene (GameController.nodosTotales) decides between
            // too few and too many, not the length of the ordered list.
            if (MEDIA_MAS4_GameController.nodosTotales.Count < nodosRespuestaEsperada.Count)
            {
                meEquivoquePor = MotivosEquivocacionJugador.cantidadDeNodosMuyPocos;
            }
            else if(MEDIA_MAS4_GameController.nodosTotales.Count == nodosRespuestaEsperada.Count)
            {
                bool booTemp = true;
                for (int i = 0; i < MEDIA_MAS4_GameController.nodosTotales.Count; i++)
                {
                    if (MEDIA_MAS4_GameController.nodosTotales[i].etiquetaLugarNodo == -1)
                    {
                        booTemp = false;
                    }
                }

                // With the right total and every node labelled, the shorter ordered list means a
                // wrong label or branch; if any label is -1, the reason stays noHayRespuesTodavia
                // and the default message is shown.
                if (booTemp)
                {
                    meEquivoquePor = MotivosEquivocacionJugador.etiquetaEquivocada;
                }
            }
            else if (MEDIA_MAS4_GameController.nodosTotales.Count > nodosRespuestaEsperada.Count)
            {
                meEquivoquePor = MotivosEquivocacionJugador.cantidadDeNodoMuyGrande;
            }
        }
        
        PrintMotivoDeEquivocacion();
    }

    /// <summary>
    /// Shows a message and animation for meEquivoquePor; the animation state names must exist in
    /// animMensajesRespuesta.
    /// </summary>
    private void PrintMotivoDeEquivocacion()
    {
        var mensajeMostrar = "";
        switch (meEquivoquePor)
        {
            case MotivosEquivocacionJugador.cantidadDeNodoMuyGrande:
                
                mensajeMostrar = "¡Inténtalo de nuevo! Revisa tu representación de los recorridos.";
                animMensajesRespuesta.Play("Anim_IntentaloDeNuevo_Revisa");
                break;
            case MotivosEquivocacionJugador.cantidadDeNodosMuyPocos:
                
                mensajeMostrar = "Revisa tu representación. Te quedan recorridos por descubrir.";
                animMensajesRespuesta.Play("Anim_RevisaTuRepresentacion");
                break;
            case MotivosEquivocacionJugador.etiquetaEquivocada:
                
                mensajeMostrar = "¡Tus caminos no cumplen con el decreto de la Reina!";
                animMensajesRespuesta.Play("Anim_TusCaminosNoCumplen");
                break;
            case MotivosEquivocacionJugador.noMeEquivoque:
                
                mensajeMostrar = "¡Muy bien! Ahora ayuda a Alicia a encontrar los recorridos más transitados.";
                animMensajesRespuesta.Play("Anim_MuyBien_AhoraAyuda");

                // Only a correct answer hides Validar and, after 2 seconds, shows Continuar.
                btn_validar.SetActive(false);
                StartCoroutine(WaitingForContinuarButton(2f));
                break;
            default:
                
                mensajeMostrar = "Revisa tu representación. Te quedan recorridos por descubrir.";
                animMensajesRespuesta.Play("Anim_RevisaTuRepresentacion");
                Debug.LogError("No me equivoque, pero debería ser una equivocación");
                break;
        }

        Debug.Log("MENSAJE: " + mensajeMostrar);
        
        //DEVUELVE EL MOTIVO DE EQUIVOCACION DEL JUGADOR A NO HAY RESPUESTA TODAVÍA
        meEquivoquePor = MotivosEquivocacionJugador.noHayRespuesTodavia;
    }
    
    IEnumerator WaitingForContinuarButton(float initialWait)
    {
        yield return new WaitForSeconds(initialWait);
            btn_continuar.SetActive(true);
            
            // Polls each frame until SetearContinuar is called by the Continuar button, then loads
            // part 2.
            while (!continuar)
            {
                yield return new WaitForEndOfFrame();
            }
            CargarEscenaParte2();
    }

    private void CargarEscenaParte2()
    {
        // Needs a scene object named sceneManager with a ChangeScene component.
        GameObject.Find("sceneManager").GetComponent<ChangeScene>().changeSceneString("MEDIA_MAS4_Nivel1_parte2");
    }
    //SetearContinuar(), Se le paso al boton de continuar :)
    public void SetearContinuar()
    {
        continuar = true;
    }
}
