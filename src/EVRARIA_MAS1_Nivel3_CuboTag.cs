/*
 * Tags its object CuboColor in Awake, before any Start runs.
 */
using UnityEngine;

public class EVRARIA_MAS1_Nivel3_CuboTag : MonoBehaviour
{
    void Awake()
    {
        gameObject.tag = "CuboColor";
    }
}
