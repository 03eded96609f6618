/*
 * Holds a level's slot objects and their glow objects; apagarBrillos hides every glow in its list.
 */
using System.Collections.Generic;
using UnityEngine;

public class EVRARIA_RTA1_ContenedorUbicables : MonoBehaviour
{
    public List<GameObject> posicionadores = new List<GameObject>();
    public List<GameObject> brillos = new List<GameObject>();
    public void apagarBrillos(){
        foreach(GameObject g in brillos){
            g.SetActive(false);
        }
    }
}
