/*
 * The same axis filter as the full-size controller, applied to reduced boxes that carry
 * RecuadroMASMiniController. UpdateEjes tallies only two named axes, geometria and algebra, plus
 * the total. desplegarunico hides all boxes, releases every axis button except the selected one
 * and shows the boxes on that axis. Buttons titled with any other axis keep whatever count they
 * already show.
 */
using System.Collections.Generic;
using UnityEngine;

public class EjesCurricularesMiniController : MonoBehaviour
{
    public List<GameObject> ListaObjetos = new List<GameObject>();
    public List<GameObject> ListaEjes = new List<GameObject>();
    int total;
    int totalGeo;
    int totalAlg;

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateEjes()
    {
        total = 0;
        totalGeo = 0;
        totalAlg = 0;
        foreach (GameObject objeto in ListaObjetos)
        {
            total++;
            switch (objeto.GetComponent<RecuadroMASMiniController>().ejecurricular)
            {
                case "geometria":
                    totalGeo++;
                    break;
                case "algebra":
                    totalAlg++;
                    break;
            }
        }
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
            }
        }

    }
    /// <summary>
    /// Sets the visibility of all reduced boxes together without touching button sprites.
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
    /// Releases the other buttons through EjeCurricular.set, so no further filtering is triggered
    /// while this method runs.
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
            if (objeto.GetComponent<RecuadroMASMiniController>().ejecurricular == seleccion)
            {
                objeto.SetActive(true);
            }
        }
    }

}
