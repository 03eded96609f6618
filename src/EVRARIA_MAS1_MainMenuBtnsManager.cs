using UnityEngine;

public class EVRARIA_MAS1_MainMenuBtnsManager : MonoBehaviour
{

    void Start()
    {
        //empiezo el vector

        int[] miArray = new int[49];
        //itero para todas las filas
        for (int i = 0; i < 7; i++)
        {
            //itero para todas las columnas
            for (int j = 0; j < 7; j++)
            {
                //asigno los valores del cero al 48 (cantidad de filas por columnas)
                miArray[7 * i + j] = 7 * i + j;

            }

        }


        //itero y muestro los resultados
        string newTextA = "";
        for(int i = 0; i < 49; i++)
        {
            newTextA = newTextA + " " + i;
        }
        Debug.Log(newTextA);
    }

    /// <summary>
    /// Sets the tag on the persistent "VerificadorNivel" object; the scene manager reads that tag
    /// later to choose the next scene, so it must match one of the tags its switch expects.
    /// </summary>
    public void CambiarTagVerificadorNivel(string tag)
    {
        // GameObject.Find only returns active objects, so an inactive verifier is logged as
        // missing.
        GameObject verificadorNivel = GameObject.Find("VerificadorNivel");

        if(verificadorNivel != null)
        {
            verificadorNivel.tag = tag;
        }
        else
        {
            Debug.LogError("ERROR AL BUSCAR EL VERIFICADOR DE NIVEL");
        }
        
    }

    public void QuitRecurso()
    {
        Application.Quit();
    }

    
}
