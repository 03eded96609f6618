/*
 * Keeps the static list of nodes and acts on the node whose identificadorNodo equals
 * MEDIA_MAS4_Nodo.nodoSeleccionado, either adding nodes from it, deleting from it or setting its
 * place sprite. Init fills the list with Nodo_0 to Nodo_2 after a delay. After a deletion,
 * identifiers are renumbered to list positions and the selection is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MEDIA_MAS4_GameController : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives the scene; Init clears it before refilling it.
    /// </summary>
    public static List<MEDIA_MAS4_Nodo> nodosTotales = new List<MEDIA_MAS4_Nodo>();
    [SerializeField]
    private Sprite[] spritesLugares;

    private const int cantidadDeNodosEsperados = 0;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        yield return new WaitForSeconds(0.5f);

        nodosTotales.Clear();
        for (int i = 0; i < 3; i++)
        {
            string nodoId = "Nodo_";
            nodosTotales.Add(GameObject.Find(nodoId + i).GetComponent<MEDIA_MAS4_Nodo>());
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void NodoDesdeDondeSpawnear(int cantidadDeNodosASpawnear)
    {
        // Acts only on the first node with a matching identifier; with no match, nothing changes.
        for (int i = 0; i < nodosTotales.Count; i++)
        {
            if (nodosTotales[i].identificadorNodo == MEDIA_MAS4_Nodo.nodoSeleccionado)
            {
                Debug.Log("NODO ENCONTRADO");
                nodosTotales[i].AgregarNodos(cantidadDeNodosASpawnear);
                return;
            }
        }
    }

    public void NodoDesdeDondeBorrar()
    {
        for(int i = 0; i < nodosTotales.Count; i++)
        {
            // The identificadorNodo > 0 test keeps node 0 from being deleted here.
            if(nodosTotales[i].identificadorNodo == MEDIA_MAS4_Nodo.nodoSeleccionado && nodosTotales[i].identificadorNodo > 0)
            {
                Debug.Log("NODO ENCONTRADO");
                nodosTotales[i].EliminarNodos();
                break;
            }
        }
        // The delayed renumbering runs even when no node matched.
        StartCoroutine(CambiarIdentificadorNodos());
    }

    private IEnumerator CambiarIdentificadorNodos()
    {
        yield return new WaitForSeconds(0.15f);
        // Renumbers so that each identifier equals its index, which EtiquetarNodo relies on when
        // it indexes nodosTotales by nodoSeleccionado.
        for(int i = 0; i < nodosTotales.Count; i++)
        {
            nodosTotales[i].identificadorNodo = i;
        }
        MEDIA_MAS4_Nodo.nodoSeleccionado = -1;
        CambiarColorNodosABlanco();
    }

    public static void CambiarColorNodosABlanco()
    {
        for (int i = 0; i < nodosTotales.Count; i++)
        {
            // Skips the selected node; once the selection is -1 no index matches, so every node
            // turns white.
            if(i != MEDIA_MAS4_Nodo.nodoSeleccionado)
            nodosTotales[i].GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    public void EtiquetarNodo(int etiquetaAColocar)
    {
        // Also requires that the selected node allows relabelling. etiquetaAColocar indexes
        // spritesLugares and is stored on the node.
        if (MEDIA_MAS4_Nodo.nodoSeleccionado > -1 && nodosTotales[MEDIA_MAS4_Nodo.nodoSeleccionado].sePuedeCambiarSuEtiqueta == true)
        {
            nodosTotales[MEDIA_MAS4_Nodo.nodoSeleccionado].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = spritesLugares[etiquetaAColocar];
            nodosTotales[MEDIA_MAS4_Nodo.nodoSeleccionado].etiquetaLugarNodo = etiquetaAColocar;
        }
    }
}
