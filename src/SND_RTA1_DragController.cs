/*
 * Lets a UI element be dragged inside a bounding rectangle and dropped on an object named Cofre,
 * for one of three levels. nivel decides which manager object Start finds by name, and which
 * manager component's arrastrar flag gates dragging. OnBeginDrag records the element's local
 * position and the pointer position in the drag area's space. OnDrag moves the element by the
 * pointer's offset from that start and then clamps it inside the area. Trigger callbacks keep
 * enCofre current, and OnEndDrag either counts one more action on the manager or returns the
 * element to SND_RTA1_Tachable.Pinicial.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UIElements;

public class SND_RTA1_DragController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject Manager;
    public bool enCofre;
    public int nivel;
    public RectTransform dragObject;
    public RectTransform dragArea;
    private Vector2 originalLocalPointerPosition;
    private Vector3 originalPanelLocalPosition;

    public void Awake()
    {
        // Every instance is tagged "draggable" at Awake, replacing the tag set in the scene; the
        // tag must be defined in the project.
        this.tag = "draggable";
    }
    public void Start()
    {
        // A nivel other than 1, 2 or 3 leaves Manager as set in the Inspector. The drag handlers
        // then do nothing, since none of their cases match.
        switch (nivel)
        {
            case 1:
            Manager = GameObject.Find("ManagerLvl1");
            break;
            case 2:
            Manager = GameObject.Find("ManagerLvl2");
            break;
            case 3:
            Manager = GameObject.Find("ManagerLvl3");
            break;
        }
    }
    /// <summary>
    /// Falls back to this element's own RectTransform when dragObject is unset.
    /// </summary>
    private RectTransform dragObjectInternal
    {
        get
        {
            if (dragObject == null)
                return transform as RectTransform;
 else
            return dragObject;
        }
    }
 private RectTransform dragAreaInternal
    {
 get
        {
            // With no dragArea set, the getter climbs parents while they are RectTransforms and
            // returns the topmost one. The result is not stored, so the walk repeats on each
            // access.
            if (dragArea == null)
            {
                var dragArea = transform as RectTransform;
                while ((dragArea.parent != null) &&
                       (dragArea.parent is RectTransform))
                {
                    dragArea = dragArea.parent as RectTransform;
                }
                return dragArea;
            }
 else
            return dragArea;
        }
    }
    public void OnBeginDrag(PointerEventData data)
    {
        switch (nivel)
        {
            case 1:
                if (Manager.GetComponent<SND_RTA1_Manager1>().arrastrar)
                {
                    // Both start values are stored only when arrastrar is true, and OnDrag
                    // measures all movement from them.
                    originalPanelLocalPosition = dragObjectInternal.localPosition;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera,
                        out originalLocalPointerPosition);
                }
            break;
            case 2:
                if (Manager.GetComponent<SND_RTA1_Manager2>().arrastrar)
                {
                    originalPanelLocalPosition = dragObjectInternal.localPosition;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera,
                        out originalLocalPointerPosition);
                }
            break;
            case 3:
                if (Manager.GetComponent<SND_RTA1_Manager3>().arrastrar)
                {
                    originalPanelLocalPosition = dragObjectInternal.localPosition;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera,
                        out originalLocalPointerPosition);
                }
            break;
        }
       }
    public void OnDrag(PointerEventData data)
    {
        switch (nivel)
        {
            case 1:
                if (Manager.GetComponent<SND_RTA1_Manager1>().arrastrar)
                {
                    Vector2 localPointerPosition;
 // If the conversion fails, the move is skipped, but clamping still runs.
 if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera, out localPointerPosition))
                    {
                        // Example: start pointer (100, 50), current pointer (130, 20) and start
                        // position (0, 0) give (30, -30). The 2D offset converts with z = 0, so z
                        // is kept.
                        Vector3 offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                        dragObjectInternal.localPosition = originalPanelLocalPosition + offsetToOriginal;
                    }
                    ClampToArea();
                }
            break;
            case 2:
                if (Manager.GetComponent<SND_RTA1_Manager2>().arrastrar)
                {
                    Vector2 localPointerPosition;
 if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera, out localPointerPosition))
                    {
                        Vector3 offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                        dragObjectInternal.localPosition = originalPanelLocalPosition + offsetToOriginal;
                    }
                    ClampToArea();
                }
            break;
            case 3:
                if (Manager.GetComponent<SND_RTA1_Manager3>().arrastrar)
                {
                    Vector2 localPointerPosition;
 if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                        dragAreaInternal, data.position, data.pressEventCamera, out localPointerPosition))
                    {
                        Vector3 offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                        dragObjectInternal.localPosition = originalPanelLocalPosition + offsetToOriginal;
                    }
                    ClampToArea();
                }
            break;
        }        
        
    }
    /// <summary>
    /// Stay keeps enCofre true for as long as the overlap lasts. Unity sends trigger messages only
    /// with a Collider2D on both objects and a Rigidbody2D on one.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "Cofre")
        {
            enCofre = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "Cofre")
        {
            enCofre = false;
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        switch (nivel)
        {
            case 1:
                // A drop on Cofre adds one to the manager's acciones and leaves the element where
                // it was dropped.
                if (enCofre)
                {
                    Manager.GetComponent<SND_RTA1_Manager1>().acciones++;
                    Debug.Log("Dejaste " + name + " en el cofre");
                     
                }
                else
                {
                    Debug.Log("Regresar " + name + " a su posición");
                    // transform.position is world space, so Pinicial is applied as a world
                    // position here, while dragging changes localPosition.
                    transform.position = GetComponent<SND_RTA1_Tachable>().Pinicial;
                }

            break;
            case 2:
                if (enCofre)
                {
                    Manager.GetComponent<SND_RTA1_Manager2>().acciones++;
                    Debug.Log("Dejaste " + name + " en el cofre");
                     
                }
                else
                {
                    Debug.Log("Regresar " + name + " a su posición");
                    transform.position = GetComponent<SND_RTA1_Tachable>().Pinicial;
                }
            break;
            case 3:
                if (enCofre)
                {
                    Manager.GetComponent<SND_RTA1_Manager3>().acciones++;
                    Debug.Log("Dejaste " + name + " en el cofre");
                     
                }
                else
                {
                    Debug.Log("Regresar " + name + " a su posición");
                    transform.position = GetComponent<SND_RTA1_Tachable>().Pinicial ;
                }
            break;
        }
    }
    /// <summary>
    /// Example: an area rect of (-400,-300)..(400,300) and an element rect of (-50,-50)..(50,50)
    /// clamp x to -350..350 and y to -250..250. z is kept.
    /// </summary>
    private void ClampToArea()
    {
        var pos = dragObjectInternal.localPosition;

 var minPosition = dragAreaInternal.rect.min - dragObjectInternal.rect.min;
        var maxPosition = dragAreaInternal.rect.max - dragObjectInternal.rect.max;

 pos.x = Mathf.Clamp(dragObjectInternal.localPosition.x, minPosition.x, maxPosition.x);
        pos.y = Mathf.Clamp(dragObjectInternal.localPosition.y, minPosition.y, maxPosition.y);

 dragObjectInternal.localPosition = pos;
    }
}
