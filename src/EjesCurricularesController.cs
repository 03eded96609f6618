using System.Collections.Generic;
using UnityEngine;

public class EjesCurricularesController : MonoBehaviour
{
    public List<GameObject> ListaObjetos = new List<GameObject>();
    public List<GameObject> ListaEjes = new List<GameObject>();
    int total;
    int totalGeo;
    int totalAlg;
    int totalNum;
    int totalPro;

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateEjes()
    {
        total = 0;
        totalGeo = 0;
        totalAlg = 0;
        totalNum = 0;
        totalPro = 0;
        foreach (GameObject objeto in ListaObjetos)
        {
            total++;
            switch (objeto.GetComponent<RecuadroMASController>().ejecurricular)
            {
                case "geometria":
                    totalGeo++;
                    break;
                case "algebra":
                    totalAlg++;
                    break;
                case "numeros":
                    totalNum++;
                    break;
                case "probabilidad":
                    totalPro++;
                    break;
            }
        }
        // Buttons whose titulo is not one of the five names keep their current count text.
        foreach (GameObject eje in ListaEjes)
        {
            switch (eje.GetComponent<EjeCurricular>().titulo)
            {
                case "todos":
                    eje.GetComponent<EjeCurricular>().Cantidad.text = total.ToString();
                    break;
                case "geometria":
                    eje.GetComponent<EjeCurricular>().Cantidad.text = totalGeo.ToString();
                    break;
                case "algebra":
                    eje.GetComponent<EjeCurricular>().Cantidad.text = totalAlg.ToString();
                    break;
                case "numeros":
                    eje.GetComponent<EjeCurricular>().Cantidad.text = totalNum.ToString();
                    break;
                case "probabilidad":
                    eje.GetComponent<EjeCurricular>().Cantidad.text = totalPro.ToString();
                    break;
            }
        }

    }
    /// <summary>
    /// Changes only box visibility; axis button sprites stay as they are.
    /// </summary>
    public void setalrecuadros(bool value)
    {
        foreach (GameObject objeto in ListaObjetos)
        {
            objeto.SetActive(value);
        }
    }

    public void setAllEjes(bool value)
    {
        foreach (GameObject objeto in ListaEjes)
        {
            objeto.GetComponent<EjeCurricular>().set(value);
        }
    }

    /// <summary>
    /// Example: seleccion "algebra" leaves the algebra button pressed, releases the others and
    /// shows only boxes whose axis is exactly "algebra". Matching is case-sensitive.
    /// </summary>
    public void desplegarunico(string seleccion)
    {
        setalrecuadros(false);
        foreach (GameObject objeto in ListaEjes)
        {
            if (objeto.GetComponent<EjeCurricular>().titulo != seleccion)
            {
                objeto.GetComponent<EjeCurricular>().set(false);
            }
        }
        foreach (GameObject objeto in ListaObjetos)
        {
            if (objeto.GetComponent<RecuadroMASController>().ejecurricular == seleccion)
            {
                objeto.SetActive(true);
            }
        }
    }

}
