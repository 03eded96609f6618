/*
 * Turns a group of six cubes between two views and resets the colours of their faces. RotarObjeto
 * flips objetoNoEstaRotado and starts Rotar, which whitens every face and hides the view buttons
 * and extra objects. Rotar then turns the cubes' parent 2 degrees per frame about its Y axis, and
 * finally shows the buttons and objects for the view it reached. rotActual carries the angle
 * between calls, so each turn resumes from where the last one ended.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS1_SistematizacionController : MonoBehaviour
{
    [SerializeField]
    private GameObject[] botonesVistas;
    [SerializeField]
    private GameObject[] otrosObjetos;
    [Space]
    [SerializeField]
    private GameObject contenedorCubos;

    [SerializeField]
    private Material colorBlancoBordeNegro;

    [SerializeField]
    private Material colorAzulBordeNegro;

    /// <summary>
    /// rotActual tracks the parent's yaw by hand, starting at 38 degrees; it goes from 38 to rotRotada
    /// (-134) in steps of 2, which is 86 frames.
    /// </summary>
    private float rotActual = 38f;
    private float rotOriginal = 38f;

    private float rotRotada = -134;

    private bool objetoNoEstaRotado = true;

    private float velocidaRot = 2f;

    void Start()
    {
        
    }

    void Update()
    {

    }

    /// <summary>
    /// Expects each of the first six children of contenedorCubos to have a first child with at
    /// least six face children holding a MeshRenderer. All 36 of those faces get the white
    /// material.
    /// </summary>
    public void ResetearTodasLasCaras()
    {
        for (int i = 0; i < 6; i++) 
        {
            Transform miCubo = contenedorCubos.transform.GetChild(i);
            for (int j = 0; j < 6; j++)
            {
                miCubo.GetChild(0).GetChild(j).GetComponent<MeshRenderer>().material = colorBlancoBordeNegro;
            }
        }
    }

    /// <summary>
    /// Resets all 36 faces to white except those named cara plus miCara. With miCara 2, every face
    /// named cara2 keeps its current material.
    /// </summary>
    public void LimpiarCaras(int miCara)
    {
        for (int i = 0; i < 6; i++)
        {
            Transform miCubo = contenedorCubos.transform.GetChild(i);
            for (int j = 0; j < 6; j++)
            {
                MeshRenderer miCaraObjeto = miCubo.GetChild(0).GetChild(j).GetComponent<MeshRenderer>();
                string nombreCara = "cara" + miCara;
                if (miCaraObjeto.gameObject.name != nombreCara)
                {
                    miCaraObjeto.material = colorBlancoBordeNegro;
                }
                
            }
        }
    }

    public void RotarObjeto()
    {
        if (objetoNoEstaRotado)
        {
            objetoNoEstaRotado = false;
            StartCoroutine(Rotar(true));
        }
        else
        {
            objetoNoEstaRotado = true;
            StartCoroutine(Rotar(false));
        }
        
    }

    IEnumerator Rotar(bool figuraRotada)
    {
        ResetearTodasLasCaras();

        // Clears the sprite of the Image on the first child of otrosObjetos[1] before every object
        // is hidden.
        otrosObjetos[1].transform.GetChild(0).GetComponent<Image>().sprite = null;

        ApagarObjetos();

        switch (figuraRotada)
        {
            case true:

                // Keeps going while at least 1 degree is left to rotRotada; 2-degree steps from 38
                // reach -134 exactly, so no correction is needed.
                while (rotActual >= rotRotada + 1)
                {
                    contenedorCubos.transform.parent.Rotate(new Vector3(0, -velocidaRot, 0f), Space.Self);
                    rotActual -= velocidaRot;
                    yield return new WaitForEndOfFrame();
                }

                break;

            case false:

                // Mirrors the loop above: starting from -134 it adds 2 per frame while at least 1
                // degree short of 38. It also takes 86 frames and ends exactly at 38.
                while (rotActual <= rotOriginal - 1)
                {
                    // This Rotate overload defaults to Space.Self, the same space given explicitly
                    // when turning away.
                    contenedorCubos.transform.parent.Rotate(0, velocidaRot, 0);
                    rotActual += velocidaRot;
                    yield return new WaitForEndOfFrame();
                }
                break;

            default:
                Debug.LogError("ERROR AL INTENTAR ROTAR EL OBJETO");
                break;

        }

        PrenderObjetosSegunVista(figuraRotada);

    }


    private void ApagarObjetos()
    {
        foreach(GameObject miObjeto in otrosObjetos)
        {
            miObjeto.SetActive(false);
        }

        foreach (GameObject miObjeto in botonesVistas)
        {
            miObjeto.SetActive(false);
        }
    }

    /// <summary>
    /// Shows otrosObjetos[0] and [1] in both views. The turned view shows buttons 3 to 5 and
    /// objects 3 and 5, and the original view shows buttons 0 to 2 and objects 2 and 4. Both arrays
    /// need at least six entries.
    /// </summary>
    private void PrenderObjetosSegunVista(bool prenderObjetosFiguraRotada)
    {
        otrosObjetos[0].SetActive(true);
        otrosObjetos[1].SetActive(true);

        if (prenderObjetosFiguraRotada)
        {
            for (int i = 0; i < 3; i++)
            {
                botonesVistas[i + 3].SetActive(true);
            }

            otrosObjetos[3].SetActive(true);
            otrosObjetos[5].SetActive(true);
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                botonesVistas[i].SetActive(true);
            }

            otrosObjetos[2].SetActive(true);
            otrosObjetos[4].SetActive(true);
        }
    }
}
