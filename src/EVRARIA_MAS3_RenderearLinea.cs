/*
 * Animates a LineRenderer path across a grid, driven by a list of direction commands. After a 0.4
 * s delay, HacerReferencias finds the LineRenderer and the off-map message by object name and
 * hides the message. Other code starts AsignarPuntosALineRender as a coroutine. It first computes
 * every endpoint, freezing the path where a move would leave a fixed rectangle, then reveals one
 * more point every 0.5 s. rendereandoLinea is true while that coroutine runs, and puntosColocados
 * carries the reveal progress across loop passes until it is reset to zero at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EVRARIA_MAS3_RenderearLinea : MonoBehaviour
{
    [SerializeField] GameObject mensajeTeSalisteDelMapa;
    [SerializeField] public LineRenderer line;
    [SerializeField] public bool rendereandoLinea = false;

    [SerializeField] private int puntosColocados = 0;

    /// <summary>
    /// One grid step: each command moves X by 2.16 or Y by 1.9 units.
    /// </summary>
    [SerializeField] private float deltaDeTrasladoX = 2.16f;
    [SerializeField] private float deltaDeTrasladoY = 1.9f;
    [SerializeField] private float posEnZPorDefecto = -5f;

    private bool jugadorSeSalioDelMapa = false;
    /// <summary>
    /// Index of the last in-bounds point; the reveal loop shows the off-map message when it reaches
    /// this index.
    /// </summary>
    private int puntoEnElQueSeSalioDelMapa = 0;

    private List<int> comandosDeMovimiento = new List<int>();

    private List<Vector3> puntos = new List<Vector3> {
        new Vector3 {x=0f, y=0f, z=-5f},
        new Vector3 {x=3f, y=0f, z=-5f},
        new Vector3 {x=3f, y=3f, z=-5f},
        new Vector3 {x=6f, y=3f, z=-5f}   
    };

    /// <summary>
    /// The first three x values are 2.16 apart, the same as deltaDeTrasladoX.
    /// </summary>
    private Vector3[] puntos2 = new Vector3[5] {
        new Vector3(-8.55f, 0f, 9f),
        new Vector3(-6.39f , 0f, 9f),
        new Vector3(-4.23f, 0f, 9f),
        new Vector3(-4.23f, 1f),
        new Vector3(-6.39f, 1f)
    };

    private int[] comandosEjemplo = new int[9] { 1, 1, 2, 3, 0, 0, 1, 2, 1 };


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(HacerReferencias());
    }

    IEnumerator HacerReferencias()
    {
        // Until this delay ends, line and mensajeTeSalisteDelMapa hold only what the Inspector
        // assigned, so the named objects must exist by then.
        yield return new WaitForSeconds(0.4f);
        line = GameObject.Find("LineRender").GetComponent<LineRenderer>();
        mensajeTeSalisteDelMapa = GameObject.Find("Image_SalisteDelMapa");
        mensajeTeSalisteDelMapa.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator AsignarPuntosALineRender(int[] comandos, int numeroDeComandos, Vector3 posInicial)
    {
        jugadorSeSalioDelMapa = false;
        puntoEnElQueSeSalioDelMapa = 0;
        rendereandoLinea = true;

        // One slot per command plus the start, e.g. 3 commands give 4 points; slot 0 is the start
        // and command i writes slot i+1 from slot i.
        Vector3[] arregloDePosicionesFinales = new Vector3[numeroDeComandos + 1];

        arregloDePosicionesFinales[0] = posInicial;

        arregloDePosicionesFinales[1] = posInicial;

        for (int i = 0; i < numeroDeComandos; i++)
        {
            Vector3 direccion = new Vector3();

            switch (comandos[i])
            {
                case 0: //para abajo
                    direccion = new Vector3(arregloDePosicionesFinales[i].x, arregloDePosicionesFinales[i].y - deltaDeTrasladoY, posEnZPorDefecto);
                    break;
                case 1: //para la derecha
                    direccion = new Vector3(arregloDePosicionesFinales[i].x + deltaDeTrasladoX, arregloDePosicionesFinales[i].y, posEnZPorDefecto);
                    break;
                case 2: //para arriba
                    direccion = new Vector3(arregloDePosicionesFinales[i].x, arregloDePosicionesFinales[i].y + deltaDeTrasladoY, posEnZPorDefecto);
                    break;
                case 3: //para la izquierda
                    direccion = new Vector3(arregloDePosicionesFinales[i].x - deltaDeTrasladoX, arregloDePosicionesFinales[i].y, posEnZPorDefecto);
                    break;
                default:
                    Debug.LogError("PROBLEMA AL INTERPRETAR COMANDOS");
                    break;
            }

            // The accepted area is x in [-8.55, 3.25] and y in [-4.7, 2.9]. E.g. from (-8.55, 0),
            // command 1 gives (-6.39, 0, -5) and is kept, while command 3 gives x = -10.71 and
            // ends the path.
            if (direccion.x >= -8.55f && direccion.x <= 3.25f)
            { //limite en x
                if (direccion.y >= -4.7f && direccion.y <= 2.9f)
                {  //en limite en y,si llegamos a este if, entonces la posición está dentro del mapa
                    arregloDePosicionesFinales[i + 1] = direccion;
                }
                else
                {// aqui no se pasa del x pero si del y
                    // The first off-map move freezes the path: every remaining slot gets the last
                    // valid point, so the line keeps its point count but stops moving, and no
                    // further commands are read.
                    jugadorSeSalioDelMapa = true;
                    puntoEnElQueSeSalioDelMapa = i;
                    for (int j = i; j < numeroDeComandos; j++)
                    {
                        arregloDePosicionesFinales[j + 1] = new Vector3(arregloDePosicionesFinales[i].x, arregloDePosicionesFinales[i].y, -5);
                    }
                    break;
                }
            }
            else
            { //aqui te pasaste del limite en x
                jugadorSeSalioDelMapa = true;
                puntoEnElQueSeSalioDelMapa = i;
                for (int j = i; j < numeroDeComandos; j++)
                {
                    arregloDePosicionesFinales[j + 1] = new Vector3(arregloDePosicionesFinales[i].x, arregloDePosicionesFinales[i].y, -5);
                }
                break;
            }
        }

        // Each pass shows the first puntosColocados + 1 points and then waits 0.5 s, so 4 points
        // take four passes and about 2 s.
        while (puntosColocados < arregloDePosicionesFinales.Length)
        {

            Vector3[] posiciones = new Vector3[puntosColocados + 1];
            for (int i = 0; i < puntosColocados + 1; i++)
            {
                posiciones[i] = arregloDePosicionesFinales[i];

                // Clearing the flag makes the log and message fire once, on the first pass that
                // reaches the last valid point.
                if (jugadorSeSalioDelMapa == true && i == puntoEnElQueSeSalioDelMapa)
                {
                    Debug.Log("te saliste en el index: " + puntoEnElQueSeSalioDelMapa);
                    jugadorSeSalioDelMapa = false;
                    mensajeTeSalisteDelMapa.SetActive(true);
                }
            }
            line.positionCount = puntosColocados + 1;
            line.SetPositions(posiciones);
            puntosColocados++;

            yield return new WaitForSeconds(0.5f);
        }

        rendereandoLinea = false;
        // Reset so the next call reveals from the first point again.
        puntosColocados = 0;
        Debug.Log("SE TERMINÓ DE RENDEREAR LA LINEA!!");
    }
}
