using UnityEngine.SceneManagement;
using UnityEngine;

public class EVRARIA_MAS1_VerificarNivel : VerificarNivel
{

    public static EVRARIA_MAS1_VerificarNivel verNivel;


    /// <summary>
    /// The object is kept across loads before the singleton check; a duplicate created when the
    /// menu reloads is destroyed in the same Awake.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        Singleton();
    }

    void Singleton()
    {
        if (verNivel == null)
        {
            verNivel = this;
        }
        else
        {
            if (verNivel != this)
            {
                Destroy(this.gameObject);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("SE INICIO EL VERIFICADOR");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
