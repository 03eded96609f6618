using UnityEngine;

/// <summary>
/// The sprite counterpart of SND_RTA1_DragController: a world object dragged with the mouse while
/// the level's manager allows dragging. The drop is judged as on the UI version (over "Cofre" or
/// back to the start); Pinicial is where it started.
/// </summary>
public class SND_RTA1_DragSprite : SND_RTA1_DragController
{
    public Vector3 Pinicial;
    private Vector3 desplazamiento;

    public new void Start()
    {
        base.Start();
        Pinicial = transform.position;
    }

    private bool arrastrable()
    {
        switch (nivel)
        {
            case 1:
                return Manager.GetComponent<SND_RTA1_Manager1>().arrastrar;
            case 2:
                return Manager.GetComponent<SND_RTA1_Manager2>().arrastrar;
            case 3:
                return Manager.GetComponent<SND_RTA1_Manager3>().arrastrar;
        }
        return false;
    }

    private Vector3 punteroEnMundo()
    {
        Vector3 puntero = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        puntero.z = transform.position.z;
        return puntero;
    }

    void OnMouseDown()
    {
        desplazamiento = transform.position - punteroEnMundo();
    }

    void OnMouseDrag()
    {
        if (arrastrable())
        {
            transform.position = punteroEnMundo() + desplazamiento;
        }
    }

    void OnMouseUp()
    {
        OnEndDrag(null);
    }
}
