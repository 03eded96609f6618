/*
 * Holds an Inspector-filled list of space objects for one shelf.
 */
using System.Collections.Generic;
using UnityEngine;

public class EVRARIA_RTA1_ListaEstante : MonoBehaviour
{
    public List<GameObject> Espacios = new List<GameObject>();
    
}
