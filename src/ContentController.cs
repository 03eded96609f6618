/*
 * Moves this RectTransform's world position to the configured position on Start.
 */
using UnityEngine;

public class ContentController : MonoBehaviour
{
    public Vector3 position = new Vector3(0, 0, 0);
    public void Start()
    {
        GetComponent<RectTransform>().position = new Vector3(0, 0, 0);
        GetComponent<RectTransform>().position = position;
    }

}
