/*
 * Sets this object's tag to tagToAdd at Start; the tag must already be defined in the project.
 */
using UnityEngine;
using UnityEngine.UI;

public class SND_MAS2_AgregarTag : MonoBehaviour
{

    public string tagToAdd;

    void Start()
    {

        transform.tag = tagToAdd;

    }
}
