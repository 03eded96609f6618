/*
 * Makes a UI piece draggable inside a RectTransform area and lets it snap onto slot objects tagged
 * "drop" that carry EVRARIA_RTA1_Posicionador. Dragging moves the piece by the pointer's offset
 * and clamps it, while 2D trigger events track which free slot it overlaps. On release it either
 * snaps to that slot, marks it occupied and reports the placement to the level 2 or level 3
 * manager, or returns to the position captured in Awake. Leaving the slot it was dropped on frees
 * that slot again. setFijo, volver and checkPosition let other code lock, reset or re-place the
 * piece.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class EVRARIA_RTA1_DragController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    /// <summary>
    /// Found by name in SearchForManager according to nivel; only levels 2 and 3 set it.
    /// </summary>
    public GameObject Manager;
    public int nivel;

    /// <summary>
    /// Overwritten in Awake with the piece's starting world position, which is where failed drops
    /// and volver send it back.
    /// </summary>
    public Vector3 posInicial = new Vector3(0,0,0);
    /// <summary>
    /// A fixed piece ignores drops and slot triggers; setFijo sets this flag and volver clears it.
    /// </summary>
    public bool fijo = false;
    public bool draggable = true;
    /// <summary>
    /// canDrop means a free slot is currently overlapped; droped means the piece sits in
    /// DropedObject.
    /// </summary>
    public bool canDrop = false;
    public bool droped = false;
    public bool specialSprite = false;
    public bool desactivar = false;

    public Vector3 escalaCompleta = new Vector3(1, 1, 1); //cuando suelta
    public Vector3 escalaIntermedia = new Vector3(0.65f, 0.65f, 1f); //cuando lo arrastras
    public Vector3 escalaReducida = new Vector3(0.45f, 0.45f, 1f); //cuando está solo ahí

    public string nombre;
    public string respuesta;

    /// <summary>
    /// At level 3 this is the slot index parsed from the slot's name, so slot names must be integer
    /// text there or int.Parse throws.
    /// </summary>
    public int posicionador;

    public GameObject sprite;
    public GameObject DropedObject;

    public GameObject ObjetToReturn;

    public Vector3 posFijo;

    public void Awake()
    {
        // Captured before any drag can move the piece.
        posInicial = this.gameObject.transform.position;
    }
    // Use this for initialization
    public void Start()
    {
        StartCoroutine(SearchForManager());
        this.transform.localScale = escalaReducida;

        // An empty nombre falls back to the GameObject name, which is the value written to the
        // level 3 manager.
        if(nombre == ""){
            nombre = this.name;
        }
    }

    IEnumerator SearchForManager()
    {
        // Manager stays unset for the first 0.1 s.
        yield return new WaitForSeconds(.1f);
        switch (nivel){
            case 2:
                Manager = GameObject.Find("_ManagerLvl2");
                break;
            case 3:
                Manager = GameObject.Find("_ManagerLvl3");
                // Level 3 fixed pieces remember where they were placed.
                if(fijo){
                    posFijo = this.gameObject.transform.position;
                }
                break;
        }
    }

      
    [Tooltip("The object that is dragged around when this panel is dragged. If not set, will drag this object.")]
    public RectTransform dragObject;
    RectTransform dragObjectInternal { get { return dragObject == null ? transform as RectTransform : dragObject; } }

    [Tooltip("The area that dragObject is confined to when this control is dragged. If not set, will use the dragged object's parent.")]
    public RectTransform dragArea;
    /// <summary>
    /// With no dragArea set, this climbs parents while they are RectTransforms and uses the topmost
    /// one.
    /// </summary>
    RectTransform dragAreaInternal { get { if (dragArea == null) { var t = (transform as RectTransform); while (t.parent != null && t.parent is RectTransform) t = t.parent as RectTransform; return t; } else return dragArea; } }

    Vector2 originalLocalPointerPosition;
    Vector3 originalPanelLocalPosition;
    

    public void OnBeginDrag(PointerEventData data)
    {
        if(draggable){
            // Stores the piece's local position and the pointer's point in area space; OnDrag
            // moves the piece by how far the pointer has moved from that point.
            originalPanelLocalPosition = dragObjectInternal.localPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(dragAreaInternal, data.position, data.pressEventCamera, out originalLocalPointerPosition);
        }
    }
    public void OnDrag(PointerEventData data)
    {

        if(draggable){
        
        Vector2 localPointerPosition;
            // If the pointer can't be mapped into the area, the position is left as it is, but
            // scaling and clamping still apply.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(dragAreaInternal, data.position, data.pressEventCamera, out localPointerPosition)) {
                Vector3 offsetToOriginal = localPointerPosition - originalLocalPointerPosition;
                dragObjectInternal.localPosition = originalPanelLocalPosition + offsetToOriginal;
            }
            this.transform.localScale = escalaIntermedia;

            ClampToArea();
        }
    }

    /// <summary>
    /// Runs every physics step while overlapping, so the last qualifying slot becomes DropedObject.
    /// Neither the piece nor the slot may be fixed, the slot must be free, and a dropped piece keeps
    /// its slot until it leaves it.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "drop" && !other.GetComponent<EVRARIA_RTA1_Posicionador>().fijo && !this.fijo && !other.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado && !droped)
        {
            canDrop = true;
            DropedObject = other.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Only an exit from the slot the piece was dropped on frees that slot, and only if the
        // slot is still marked occupied.
        if (other.tag == "drop" && !fijo)
        {
            canDrop = false;

            if (droped && DropedObject == other.gameObject)
            {
                if (DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado)
                {
                    DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado = false;
                    Debug.Log("posicionador: " + DropedObject.name);
                    if(nivel == 3){
                        posicionador = int.Parse(DropedObject.name);
                        if(!fijo){
                            // Clears this slot's entry in the level 3 answer array.
                            Manager.GetComponent<EVRARIA_RTA1_ManagerLvl3>().enviada[posicionador] = "";
                        }                        
                    }
                    DropedObject = null;
                    droped = false;
                }
            }

        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if(draggable){
            if(!fijo){
            if (canDrop)
            {
                // Snaps the piece: it moves onto the slot, returns to full scale and marks the
                // slot occupied. Desocupar runs first, so ocupado = true is the state left
                // afterwards.
                Debug.Log("Dejaste " + this.name + " en objeto " + DropedObject.name);
                this.transform.position = DropedObject.transform.position;
                droped = true;
                this.transform.localScale = escalaCompleta;
                DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().Desocupar();
                DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado = true;



                // Level 2 records one placement as slot name, slot object name and piece name;
                // level 3 writes nombre at the slot's index.
                switch (nivel)
                {
                    case 2:
                        Debug.Log("En el posicionador " + DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().nombreObjeto);
                        Manager.GetComponent<EVRARIA_RTA1_ManagerLvl2>().enviadaPosicion = DropedObject.name;
                        Manager.GetComponent<EVRARIA_RTA1_ManagerLvl2>().enviadaObjeto = DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().nombreObjeto;
                        Manager.GetComponent<EVRARIA_RTA1_ManagerLvl2>().enviadaArrastrable = this.name;
                        ObjetToReturn = DropedObject;
                        break;
                    case 3:
                        posicionador = int.Parse(DropedObject.name);
                        Manager.GetComponent<EVRARIA_RTA1_ManagerLvl3>().enviada[posicionador] = nombre;
                        break;
                }

            }
            else
            {
                // With no free slot overlapped, the piece goes back to its start position at
                // reduced scale and forgets any slot.
                this.transform.localScale = escalaReducida;
                this.transform.position = posInicial;
                DropedObject = null;
                ObjetToReturn = null;
                //ir a su posicion inicial
            }



        }}
    }



    void ClampToArea()
    {
        var pos = dragObjectInternal.localPosition;

        // The limits keep the piece's rect inside the area's rect. E.g. an area with min
        // (-400,-300) and max (400,300) and a piece with min (-50,-50) and max (50,50) give
        // localPosition x in [-350, 350] and y in [-250, 250].
        var minPosition = dragAreaInternal.rect.min - dragObjectInternal.rect.min;
        var maxPosition = dragAreaInternal.rect.max - dragObjectInternal.rect.max;

        pos.x = Mathf.Clamp(dragObjectInternal.localPosition.x, minPosition.x, maxPosition.x);
        pos.y = Mathf.Clamp(dragObjectInternal.localPosition.y, minPosition.y, maxPosition.y);

        dragObjectInternal.localPosition = pos;
    }

    //fijar posición del drag cuando es el error
    public void setFijo(Transform Position){
        // Locks the piece on the given transform at full scale, marked as fixed, dropped and not
        // draggable, so drops and slot exits no longer change it.
        fijo = true;
        this.transform.position = Position.position;
        Debug.Log("Setear escala completa");
        droped = true;
        draggable = false;
        setSizeCompleto(true);
    }

    public void setSizeCompleto(bool completo){
        if(completo){
            this.transform.localScale = escalaCompleta;
        }else{
            this.transform.localScale = escalaReducida;
        }        
    }

    /// <summary>
    /// Fully resets position, scale and flags, and frees the slot the piece held.
    /// </summary>
    public void volver(){
        Debug.Log("Volver");
        this.transform.position = posInicial;
        this.transform.localScale = escalaReducida;
        fijo = false;
        droped = false;
        draggable = true;
        if(DropedObject){
            DropedObject.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado = false;
        }        
        DropedObject = null;
        
    }



    //Revisar posiciones de los objetos:
    public void checkPosition(){
        // Does nothing while the component or its object is inactive, since coroutines can't be
        // started then.
        if(isActiveAndEnabled){
            if(!fijo){
                Debug.Log("Revisar Posición de " + this.name);
                if(droped){
                Debug.Log("es droped");
                // Dropped pieces return to their slot's position and unplaced pieces to
                // posInicial, each after 0.12 s; fixed pieces go back to DropedObject.
                StartCoroutine(gotoPositionObject(DropedObject));
            }else{
                Debug.Log("Reducir escala");
                StartCoroutine(gotoPosition(posInicial));
                // The scale shrinks at once while the move waits.
                this.transform.localScale = escalaReducida;
            }
            }else{
                Debug.Log("voy fijo");
                StartCoroutine(gotoPositionObject(DropedObject));
            }
            
        }
    }
    IEnumerator gotoPositionObject(GameObject volver){
            Debug.Log("Soy " + nombre + " y vuelvo a mi posición que es el objeto... " + volver.name);
            yield return new WaitForSeconds(.12f);
            transform.position = volver.transform.position;
        }

    IEnumerator gotoPosition(Vector3 pos){
            Debug.Log("Soy " + nombre + " y vuelvo a mi posición");
            yield return new WaitForSeconds(.12f);
            transform.position = pos;
        }

}
