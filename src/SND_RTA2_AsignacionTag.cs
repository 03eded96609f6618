/*
 * Gives this object the tag named in Tag as soon as it wakes.
 */
using UnityEngine;

public class SND_RTA2_AsignacionTag : MonoBehaviour
{
    public string Tag;
    private void Awake()
    {
        this.gameObject.tag = Tag;
    }
}
