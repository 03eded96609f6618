/*
 * Builds one button per document of the resource selected in GestorManagerController. Each button
 * is a clone of a template whose BtnDocumentoController receives the document's short name and the
 * resource's name and code. A placeholder text is shown when the resource has no documents. If
 * ManagerGestor is missing, the inspector value of seleccion is used instead.
 */
using UnityEngine;

public class DespliegueBtnesDocumentos : MonoBehaviour
{
    public GameObject Manager;
    public MAS seleccion;
    public Transform rootContainer;
    public GameObject documentoBtn;
    public GameObject txtNoDocumentos;

    
    // Start is called before the first frame update
    void Start()
    {
        Manager = GameObject.Find("ManagerGestor");
        if (Manager)
        {
            seleccion = Manager.GetComponent<GestorManagerController>().MAS_Select;
        }
        crearBotones();

        if (seleccion.documentos.Count == 0)
        {
            txtNoDocumentos.SetActive(true);
        }
        else
        {
            txtNoDocumentos.SetActive(false);
        }
    }

    public void crearBotones()
    {
        int rowCont = 0;
        // The template is edited before each Instantiate, so every clone copies that iteration's
        // values.
        foreach (BotonPDF documento in seleccion.documentos)
        {
            documentoBtn.GetComponent<BtnDocumentoController>().texto.text = documento.nombrecorto;
            documentoBtn.GetComponent<BtnDocumentoController>().nombreDocumento = documento.nombrecorto;
            documentoBtn.GetComponent<BtnDocumentoController>().nombreRecurso = seleccion.nombre;
            documentoBtn.GetComponent<BtnDocumentoController>().codigo = seleccion.codigo;
            GameObject uiButton = Instantiate(documentoBtn);
            uiButton.SetActive(true);
            // Passing false keeps the clone's local layout values instead of preserving its world
            // position under the new parent.
            uiButton.transform.SetParent(rootContainer, false);
            uiButton.transform.localScale = new Vector3(1, 1, 1);
            rowCont++;
            // The first four buttons fit the container's initial width; each later one widens it
            // by 146. Example: six documents widen it twice, by 292 in total.
            if (rowCont > 4)
            {
                Vector2 sizeAux = rootContainer.GetComponent<RectTransform>().sizeDelta;
                rootContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeAux.x + 146, sizeAux.y);
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
