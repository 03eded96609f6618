/*
 * Holds the branch prefabs that MEDIA_MAS4_RamasController picks from by index.
 */
using UnityEngine;


public class MEDIA_MAS4_Ramas : MonoBehaviour
{
    [SerializeField]
    public GameObject[] ramas;
}
