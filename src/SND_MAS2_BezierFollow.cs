using System.Collections;
using UnityEngine;

/// <summary>
/// Moves this object along each route in turn: the cubic Bezier of the route's four control points
/// (its children), as SND_MAS2_Route draws it.
/// </summary>
public class SND_MAS2_BezierFollow : MonoBehaviour
{
    public Transform[] routes;
    public float speedModifier = 0.5f;

    // Runs after Latinos has set routes on the new copy.
    IEnumerator Start()
    {
        foreach (Transform route in routes)
        {
            for (float t = 0; t < 1; t += Time.deltaTime * speedModifier)
            {
                transform.position = PuntoEnRuta(route, t);
                yield return null;
            }
            transform.position = PuntoEnRuta(route, 1);
        }
    }

    Vector3 PuntoEnRuta(Transform route, float t)
    {
        return Mathf.Pow(1 - t, 3) * route.GetChild(0).position +
            3f * Mathf.Pow(1 - t, 2) * t * route.GetChild(1).position +
            3f * (1 - t) * Mathf.Pow(t, 2) * route.GetChild(2).position +
            Mathf.Pow(t, 3) * route.GetChild(3).position;
    }
}
