/*
 * Sets this GameObject's tag to Tag at one of three moments: in Awake, in Start, or after a delay
 * in seconds. The delay is used only when both flags are off, so doInAwake must be cleared for it
 * to apply.
 */
using System.Collections.Generic;
using UnityEngine;

public class AsignacionTag : MonoBehaviour
{
    public bool doInAwake = true;
    public bool doInStart;
    public float doInTime;
    public string Tag;

    void Awake()
    {
        if (doInAwake)
        {
            gameObject.tag = Tag;
        }
    }
    // Use this for initialization
    void Start()
    {
        if (doInStart)
        {
            gameObject.tag = Tag;
        }

        // doInAwake defaults to true, so the timed path stays dormant unless that flag is
        // unchecked; a doInTime of zero or less never assigns the tag here.
        if (!doInAwake && !doInStart && doInTime > 0)
        {
            StartCoroutine(asignTag(doInTime));
        }

    }

    public System.Collections.IEnumerator asignTag(float time) {
        yield return new WaitForSeconds(time);
        this.gameObject.tag = Tag;
    }
}
