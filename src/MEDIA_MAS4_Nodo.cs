/*
 * Builds and prunes a tree of node objects at runtime. Clicking a node makes it the shared
 * selection. AgregarNodos clones a template node into one or two children in the next column to
 * the right and gets their branch sprites from MEDIA_MAS4_RamasController.SpawnRamas.
 * EliminarNodos tears down everything below a node. Every node is registered in the shared
 * MEDIA_MAS4_GameController.nodosTotales list, and its index there at insertion becomes its
 * identifier. While the static eligiendoEtiqueta flag is true, selecting, adding and deleting are
 * blocked on every node.
 */
using System.Collections.Generic;
using UnityEngine;

public class MEDIA_MAS4_Nodo : MonoBehaviour
{
    [Header("Tipo objeto:")]
    public int profundidad = - 1;
    public int etiquetaLugarNodo = - 1;
    public bool sePuedeCambiarSuEtiqueta = true;
    /// <summary>
    /// Static, so one flag blocks clicks, additions and deletions on all nodes at once.
    /// </summary>
    public static bool eligiendoEtiqueta = false;

    public Transform parentObjetos;

    public GameObject ramaDelNodo;
    /// <summary>
    /// The check is Count &lt; maximoDeRamas - 1. With the default of 2, a node accepts children
    /// only while its list is empty, yet one call can still add two.
    /// </summary>
    public int maximoDeRamas = 2;

    /// <summary>
    /// Holds direct children only. Deeper descendants are reached through each child's own list,
    /// which EliminarNodos walks recursively.
    /// </summary>
    public List<MEDIA_MAS4_Nodo> nodosDelNodo = new List<MEDIA_MAS4_Nodo>();

    public static int nodosColocados = 0;
    /// <summary>
    /// Index into MEDIA_MAS4_GameController.nodosTotales, set on click. It supplies the y used for
    /// new children, and -1 makes EliminarNodos do nothing.
    /// </summary>
    public static int nodoSeleccionado = -1;
    public static int nodoDesdeDondeSpawnear = 0;
    public int numeroDeRamas;

    /// <summary>
    /// Set to nodosTotales.Count - 1 right after the node is added. EliminarNodos later uses it
    /// with FindIndex to locate the entry again.
    /// </summary>
    public int identificadorNodo;
    public GameObject nodoAInstanciar;



    // Start is called before the first frame update

    private void Awake()
    {
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AgregarNodos(int numeroAAgregar)
    {
        if (nodosDelNodo.Count < maximoDeRamas - 1 && profundidad < 4 && !eligiendoEtiqueta)
        {
            parentObjetos = GameObject.Find("parent_objetos").transform;
            nodoAInstanciar = GameObject.Find("Nodo_paraUsarDeInstancia");
            numeroDeRamas = numeroAAgregar;
            // Declared outside the loop so the branches made on pass 0 are still there on pass 1,
            // which takes the second one.
            GameObject[] ramasObj = new GameObject[2];
            for (int i = 0; i < numeroAAgregar; i++)
            {

                // Same arguments on every pass, so both children start from the same point. The
                // per-case offsets below separate them.
                Vector3 nuevoVec = PosicionDondeSpawnerElNodo(numeroAAgregar, profundidad + 1);

                MEDIA_MAS4_Nodo nuevoNodo;

                // A single child goes exactly at the computed point and gets the one branch
                // SpawnRamas returns.
                if (numeroDeRamas == 1)
                {
                    if (i == 0)
                    {
                        nuevoNodo = Instantiate(nodoAInstanciar, nuevoVec, Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                        nuevoNodo.transform.parent = parentObjetos;

                        ramasObj = MEDIA_MAS4_RamasController.SpawnRamas(1, nuevoVec, profundidad, this.transform);
                        nuevoNodo.ramaDelNodo = ramasObj[0];
                    }
                    else
                    {
                        nuevoNodo = null;
                        Debug.Log("NO SE PUEDE SPAWNEAR NODO");
                    }
                }
                else
                {
                    // Two children are placed only under parents shallower than 3. A depth-3
                    // parent returns here before anything is instantiated, so it can only take a
                    // single child.
                    if (profundidad < 3)
                    {
                        switch (i)
                        {
                            case 0:
                                // With the selected node at y = 0, a depth-1 parent places its
                                // pair at x = posicionesX[2] with y = 1 and y = 1 - 2 = -1. A
                                // depth-2 parent uses tighter spacing at x = posicionesX[3]: y = 1
                                // - 0.5 = 0.5 and y = 1 - 1.3 = -0.3.
                                if (profundidad == 2)
                                {
                                    nuevoNodo = Instantiate(nodoAInstanciar, nuevoVec - new Vector3(0f, 0.5f, 0f), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nuevoNodo.transform.parent = parentObjetos;

                                    // Both branches of the pair are created here in one call, from
                                    // the same shifted point as this child. Case 1 only picks up
                                    // ramasObj[1].
                                    ramasObj = MEDIA_MAS4_RamasController.SpawnRamas(2, nuevoVec - new Vector3(0f, 0.5f, 0f), profundidad, this.transform);
                                    nuevoNodo.ramaDelNodo = ramasObj[0];
                                }
                                else
                                {
                                    nuevoNodo = Instantiate(nodoAInstanciar, nuevoVec, Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nuevoNodo.transform.parent = parentObjetos;

                                    ramasObj = MEDIA_MAS4_RamasController.SpawnRamas(2, nuevoVec, profundidad, this.transform);
                                    nuevoNodo.ramaDelNodo = ramasObj[0];
                                }
                                break;
                            case 1:
                                if (profundidad == 2)
                                {
                                    nuevoNodo = Instantiate(nodoAInstanciar, nuevoVec + new Vector3(0f, -1.3f, 0f), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nuevoNodo.transform.parent = parentObjetos;

                                    nuevoNodo.ramaDelNodo = ramasObj[1];
                                }
                                else
                                {
                                    nuevoNodo = Instantiate(nodoAInstanciar, nuevoVec + new Vector3(0f, -2f, 0f), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nuevoNodo.transform.parent = parentObjetos;

                                    nuevoNodo.ramaDelNodo = ramasObj[1];
                                }
                                break;
                            default:
                                nuevoNodo = null;
                                Debug.Log("NO SE PUEDE SPAWNEAR NODO");
                                break;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // The identifier is read right after Add, so it equals this child's list index.
                // Depth is set so the child's own later calls place its children one column
                // further right.
                MEDIA_MAS4_GameController.nodosTotales.Add(nuevoNodo);
                nuevoNodo.identificadorNodo = MEDIA_MAS4_GameController.nodosTotales.Count - 1;
                nodosDelNodo.Add(nuevoNodo);
                nuevoNodo.profundidad = profundidad + 1;
            }
        }
        else
        {
            Debug.Log("No se pueden agregar más nodos en nodo " + identificadorNodo);
        }
    }

    /// <summary>
    /// Removes the whole subtree below this node but keeps the node itself. Each child first runs
    /// EliminarNodos on its own children, depth first. This node then unregisters its direct
    /// children from nodosTotales, destroys their branches and objects, and empties its list. The
    /// selection and eligiendoEtiqueta check applies to every recursive call too.
    /// </summary>
    public void EliminarNodos()
    {
        if (nodoSeleccionado > -1 && !eligiendoEtiqueta)
        {
            if (nodosDelNodo.Count > 0)
            {
                foreach (MEDIA_MAS4_Nodo nodoAEliminar in nodosDelNodo)
                {
                    nodoAEliminar.EliminarNodos();
                }
                if (nodosDelNodo.Count > 1)
                {

                    // Both indices are found before either removal. The entry with the larger
                    // identifier is removed first, so while identifiers follow list order, the
                    // second index is not shifted by the first RemoveAt.
                    if (nodosDelNodo[0].identificadorNodo > nodosDelNodo[1].identificadorNodo)
                    {
                        int indice1 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                        int indice2 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[1].identificadorNodo);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(indice1);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(indice2);
                    }
                    else
                    {
                        int indice1 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[1].identificadorNodo);
                        int indice2 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(indice1);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(indice2);
                    }

                    // Branches are destroyed on their own because SpawnRamas parents them to
                    // parent_objetos, not to the child node.
                    Destroy(nodosDelNodo[0].ramaDelNodo);
                    Destroy(nodosDelNodo[1].ramaDelNodo);
                    Destroy(nodosDelNodo[0].gameObject);
                    Destroy(nodosDelNodo[1].gameObject);
                }else if(nodosDelNodo.Count == 1)
                {
                    int indice = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                    MEDIA_MAS4_GameController.nodosTotales.RemoveAt(indice);

                    Destroy(nodosDelNodo[0].ramaDelNodo);
                    Destroy(nodosDelNodo[0].gameObject);
                }
                // Emptying the list lets AgregarNodos add children here again, since its limit
                // counts this list.
                nodosDelNodo.Clear();
            }
            else
            {
                Debug.Log("No hay más nodos");
            }
        }
    }
    /// <summary>
    /// Returns the spawn point for the column at profundidadUsada. x is
    /// posicionesX[profundidadUsada], and y is the selected node's y, raised by 1 when two children
    /// are placed. For example, depth 1 with one branch and a selected node at y = 2 gives (2.093,
    /// 2, 0). A depth outside 1 to 4 is logged and leaves x at 0.
    /// </summary>
    Vector3 PosicionDondeSpawnerElNodo(int numRamas, int profundidadUsada)
    {
        float posicionProf = 0f;
        float y = MEDIA_MAS4_GameController.nodosTotales[nodoSeleccionado].transform.position.y;
        
        switch (profundidadUsada)
        {
            case 1:
                posicionProf = posicionesProfundidades.posicionesX[1];
                break;
            case 2:
                posicionProf = posicionesProfundidades.posicionesX[2];
                break;
            case 3:
                posicionProf = posicionesProfundidades.posicionesX[3];
                break;
            case 4:
                posicionProf = posicionesProfundidades.posicionesX[4];
                break;
            default:
                Debug.LogError("PROFUNDIDAD INCORRECTA");
                break;
        }
        Vector3 vec;
        if (numRamas == 1)
        {
            vec = new Vector3(posicionProf, y);
            return vec;
        }
        else
        {
            vec = new Vector3(posicionProf, y) + new Vector3(0f, 1f, 0f);
            return vec;
        }
    }

    /// <summary>
    /// Ignored while eligiendoEtiqueta is true. Otherwise the clicked node becomes the shared
    /// selection, and its sprite turns green before
    /// MEDIA_MAS4_GameController.CambiarColorNodosABlanco is called.
    /// </summary>
    private void OnMouseDown()
    {
        if (!eligiendoEtiqueta)
        {
            nodoSeleccionado = identificadorNodo;
            Debug.Log("El nodo seleccionado actualmente es: " + nodoSeleccionado);
            gameObject.GetComponent<SpriteRenderer>().color = Color.green;

            MEDIA_MAS4_GameController.CambiarColorNodosABlanco();
        }
    }
}
