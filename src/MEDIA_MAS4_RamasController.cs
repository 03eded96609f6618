/*
 * Creates the branch sprites that link a parent node to its new children. SpawnRamas picks one
 * prefab from the MEDIA_MAS4_Ramas array on the object named MEDIA_MAS4_Obj_GameManager, based on
 * the child count and the parent's depth. It places one or two copies midway between the parent
 * and the child point. It returns them in a two-slot array whose second slot stays null for a
 * single branch. Each branch it creates is parented to parent_objetos.
 */
using UnityEngine;

public class MEDIA_MAS4_RamasController : MonoBehaviour
{
    static MEDIA_MAS4_Ramas ramasClass;
    public static Transform parentObjetos;

    public static GameObject[] SpawnRamas(int cantidadDeRamasASpawnear, Vector3 posDesdeDondeNace, int profundidad,Transform transPadre)
    {
        parentObjetos = GameObject.Find("parent_objetos").transform;
        GameObject[] listRamas = new GameObject[2];
        int indexDeRamaUsada;

        // Prefab index by (children, depth): (1, 1) gives 0, (2, 1) gives 1, (1, 2) gives 2, (2,
        // 2) gives 3 and (1, 3) gives 4. Any other pair logs an error and falls back to prefab 0.
        if (cantidadDeRamasASpawnear == 1 && profundidad == 1)
        {
            indexDeRamaUsada = 0;
        }
        else if (cantidadDeRamasASpawnear == 2 && profundidad == 1)
        {
            indexDeRamaUsada = 1;
        }
        else if (cantidadDeRamasASpawnear == 1 && profundidad == 2)
        {
            indexDeRamaUsada = 2;
        }
        else if (cantidadDeRamasASpawnear == 2 && profundidad == 2)
        {
            indexDeRamaUsada = 3;
        }
        else if (cantidadDeRamasASpawnear == 1 && profundidad == 3)
        {
            indexDeRamaUsada = 4;
        }
        else
        {
            indexDeRamaUsada = 0;
            Debug.LogError("error al asignar rama");
        }
        ramasClass = GameObject.Find("MEDIA_MAS4_Obj_GameManager").GetComponent<MEDIA_MAS4_Ramas>();

        

        if (cantidadDeRamasASpawnear == 1)
        {
            
            // A single branch sits halfway in x between parent and child, at the child's own y and
            // z.
            listRamas[0] = Instantiate(ramasClass.ramas[indexDeRamaUsada], new Vector3((posDesdeDondeNace.x + transPadre.position.x) / 2, posDesdeDondeNace.y, posDesdeDondeNace.z), Quaternion.identity);
            listRamas[0].transform.parent = parentObjetos;
        }
        else if (cantidadDeRamasASpawnear == 2)
        {
            // The upper branch of a pair is centred between the two points at z = 1 and starts
            // with the prefab's rotation.
            GameObject objetoCreado =  Instantiate(ramasClass.ramas[indexDeRamaUsada], new Vector3((posDesdeDondeNace.x + transPadre.position.x) / 2, (posDesdeDondeNace.y + transPadre.position.y) / 2, 1f), ramasClass.ramas[indexDeRamaUsada].transform.rotation);
            listRamas[0] = objetoCreado;
            listRamas[0].transform.parent = parentObjetos;

            // The lower branch is pushed below the upper one. With the parent at y = 0 and
            // posDesdeDondeNace.y = 1, y = (1 + 0 + 0.2) / 2 - 1 = -0.4.
            listRamas[1] = Instantiate(ramasClass.ramas[indexDeRamaUsada], new Vector3((posDesdeDondeNace.x + transPadre.position.x) / 2, (posDesdeDondeNace.y + transPadre.position.y + 0.2f) / 2 - Mathf.Abs(posDesdeDondeNace.y - transPadre.position.y), 1f), ramasClass.ramas[indexDeRamaUsada].transform.rotation);
            listRamas[1].transform.parent = parentObjetos;

            float rotZ = objetoCreado.transform.eulerAngles.z;

            // Rotating by 2 × (360 - z) about world z ends at 720 - z, which is the same angle as
            // -z. The upper branch is thus mirrored against the lower one, which keeps the prefab
            // angle.
            float rotacion = 360f - rotZ;
            Debug.Log(rotZ);

            // Creamos un nuevo vector de rotación con el componente modificado.

            // Reasignamos la rotación al objeto.
            objetoCreado.transform.Rotate(new Vector3(0, 0, 2f * rotacion), Space.World);
        }
          
        return listRamas;
    }
}
