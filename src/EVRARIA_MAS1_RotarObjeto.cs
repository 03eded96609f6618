/*
 * Lets the player turn an object by dragging the mouse over it, or ease it to one of seven preset
 * views chosen by index. CambiarVista queues at most two distinct requests, and
 * LerpRotarObjetoSegunAngulos runs the head of the queue, then removes it and starts the next. The
 * moviendo flag ties both paths together: it blocks dragging during an eased move and keeps a
 * second move from starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS1_RotarObjeto : MonoBehaviour
{
    [SerializeField]
    private Button[] botonesVistas = new Button[4];
    private float rotSpeed = 10f;
    /// <summary>
    /// Works as a first-in, first-out queue of view indices. The head stays in the list while its
    /// move runs and is removed only when that move ends.
    /// </summary>
    private List<int> queueDeVistas = new List<int>();

    [SerializeField]
    private bool mousePressed;

    [SerializeField]
    private float posXInicialMouse;

    [SerializeField]
    private float posYInicialMouse;

    [SerializeField]
    private float rotXInicial;

    [SerializeField]
    private float rotYInicial;

    [SerializeField]
    private Transform from;

    [SerializeField]
    private Transform vista1Original;

    [SerializeField]
    private Transform vista2Lateral1;

    [SerializeField]
    private Transform vista3Lateral2;

    [SerializeField]
    private Transform vista4Lateral3;

    [SerializeField]
    private Transform vista5Lateral4;

    [SerializeField]
    private Transform vista6Arriba;

    [SerializeField]
    private Transform vista7Abajo;


    /// <summary>
    /// True while a view move runs; only LerpRotarObjetoSegunAngulos sets and clears it.
    /// </summary>
    private bool moviendo = false;

    private void ActivarBotones()
    {
        
        foreach(Button miBoton in botonesVistas)
        {
            miBoton.enabled = true;
        }
    }

    private void DesactivarBotones()
    {
        
        foreach (Button miBoton in botonesVistas)
        {
            miBoton.enabled = false;
        }
    }

    private void ResetBotonesVistas()
    {
        foreach(Button miBoton in botonesVistas)
        {
            if(miBoton.interactable == false)
            {
                miBoton.interactable = true;
            }
        }
    }

    private void Awake()
    {
        
    }

    void Start()
    {
    }

    private void OnMouseDown()
    {
        Debug.Log("AAHHHH ME PRESIONARON SIII");
    }

    private void OnMouseDrag()
    {
        // Dragging does nothing while a view move runs. Mouse X turns the object about world down
        // and Mouse Y about world right. With rotSpeed 10, an axis value of 0.5 gives 5 degrees in
        // one frame.
        if (!moviendo)
        {
            ResetBotonesVistas();
            float rotX = rotSpeed * Input.GetAxis("Mouse X");
            float rotY = rotSpeed * Input.GetAxis("Mouse Y");

            transform.Rotate(Vector3.down, rotX, Space.World);
            transform.Rotate(Vector3.right, rotY, Space.World);
        }
    }

    void Update()
    {

        Input.GetMouseButton(0);
    }

    /// <summary>
    /// Sets absolute Euler angles from the offset between the stored press position, passed in as
    /// posXActualMouse/posYActualMouse, and the current mouse, divided by 5. Pressing at x 100 and
    /// moving to x 150 gives (100 - 150) / 5 = -10, so yaw becomes rotYInicial - 10. Z is always
    /// set to 0.
    /// </summary>
    private void DetectarCambioPosMouse(float posXActualMouse, float posYActualMouse, float rotXInicial, float rotYInicial)
    {
        //lo creo para que rote en dos ejes x y y
        float speed = 5f;

        float distanciaRotacionEnEjeX = (posXActualMouse - Input.mousePosition.x) / speed;
        float distanciaRotacionEnEjeY = (posYActualMouse - Input.mousePosition.y) / speed;

        Debug.Log("yRotation " + distanciaRotacionEnEjeX);

        if (Input.mousePosition.x != posXActualMouse || Input.mousePosition.y != posYActualMouse)
        {
            transform.eulerAngles = new Vector3(rotXInicial - distanciaRotacionEnEjeY, rotYInicial + distanciaRotacionEnEjeX, 0);
        }
    }


    private void SetearPosInicialMouse()
    {
        //si detecto que estoy presionando el mouse guardo su posicion inicial
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Mouse presionado");

            mousePressed = true;

            //seteo en donde inicie mi mouse presionado en el eje x y el eje y
            posXInicialMouse = Input.mousePosition.x;
            posYInicialMouse = Input.mousePosition.y;
        }
    }

    private void SetearRotationInicialObjeto()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rotXInicial = gameObject.transform.rotation.eulerAngles.x;
            rotYInicial = gameObject.transform.rotation.eulerAngles.y;
            Debug.Log("     rot y inicial" + rotYInicial);
        }
    }

    private void ResetearMouse()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("Mouse dejo de ser presionado");
            StartCoroutine(ResetTimerMouse());
        }
    }

    /// <summary>
    /// Clears mousePressed only if the button is still up after 0.01 s, so a release followed by a
    /// quick re-press keeps it set.
    /// </summary>
    IEnumerator ResetTimerMouse()
    {
        yield return new WaitForSeconds(0.01f);

        //setteo el valor del mouse a nada o false
        if (!Input.GetMouseButton(0))
        {
            mousePressed = false;
            Debug.Log("Pos Mouse Reseteada");
        }

    }

    public void CambiarVista(int indexVista)
    {

        // Drops a request for a view already queued, and any request while two are queued. The
        // queue check below still runs either way.
        if (!queueDeVistas.Contains(indexVista) && queueDeVistas.Count < 2)
        {
            queueDeVistas.Add(indexVista);
        }
        VerificarSiSeDebeProcesarVistaSegunQueue();

    }

    private void VerificarSiSeDebeProcesarVistaSegunQueue()
    {
        if (!moviendo)
        {
            if(queueDeVistas.Count > 0)
            {
                StartCoroutine(LerpRotarObjetoSegunAngulos(queueDeVistas[0]));
            }
        }

    }

    IEnumerator LerpRotarObjetoSegunAngulos(int indexVista)
    {
        moviendo = true;

        Transform angulos = null;

        switch (indexVista)
        {
            case 0:
                angulos = vista1Original;
                break;

            case 1:
                angulos = vista2Lateral1;
                break;

            case 2:
                angulos = vista3Lateral2;
                break;

            case 3:
                angulos = vista4Lateral3;
                break;

            case 4:
                angulos = vista5Lateral4;
                break;

            case 5:
                angulos = vista6Arriba;
                break;

            case 6:
                angulos = vista7Abajo;
                break;

            default:
                Debug.LogError("Error al Asignar el Tranform");
                break;
        }

        // Disables the Button components rather than their interactable flag, so
        // ResetBotonesVistas does not undo this.
        DesactivarBotones();


        int contador;
        contador = 0;

        Debug.Log("Inicio Corrutina");

        // Each step blends by Time.deltaTime * 8, which is about 0.13 at 60 fps. Each frame
        // therefore closes roughly 13% of the remaining gap, and the motion slows near the target.
        transform.rotation = Quaternion.Lerp(transform.rotation, angulos.rotation, Time.deltaTime * 8f);

        // Stops when the absolute x, y and z quaternion components are each within 0.0005 of the
        // target's, or after 120 frames, about two seconds at 60 fps. Comparing magnitudes ignores
        // sign, so reaching the negated quaternion, which is the same rotation, also ends the
        // loop.
        while (
                contador < 120 &&
                (
                    Mathf.Abs(Mathf.Abs(transform.rotation.x) - Mathf.Abs(angulos.rotation.x)) > 0.0005f ||
                    (Mathf.Abs(Mathf.Abs(transform.rotation.y) - Mathf.Abs(angulos.rotation.y)) > 0.0005f) ||
                    (Mathf.Abs(Mathf.Abs(transform.rotation.z) - Mathf.Abs(angulos.rotation.z)) > 0.0005f)
                )
              )
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, angulos.rotation, Time.deltaTime * 8f);
            yield return new WaitForEndOfFrame();
            Debug.Log("Lerp Angulos");

            contador += 1;
        }

        Debug.Log("Fin Corrutina");
        Debug.Log("NUMERO DE ITERACIONES: " + contador);

        // Clears moviendo and removes the finished view before the queue is checked again, so the
        // next queued view can start at once.
        moviendo = false;

        queueDeVistas.RemoveAt(0);
        VerificarSiSeDebeProcesarVistaSegunQueue();
        ActivarBotones();
    }
}
