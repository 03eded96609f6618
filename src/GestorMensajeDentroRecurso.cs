/*
 * Empty behaviour: its Start and Update do nothing, so attaching it changes nothing at run time.
 */
using UnityEngine;

public class GestorMensajeDentroRecurso : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
