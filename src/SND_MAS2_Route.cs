/*
 * Draws in the editor the cubic Bézier curve defined by four control points. OnDrawGizmos samples
 * t in steps of 0.05 and puts a 0.25-radius sphere at each point. It then draws red lines at
 * height 1 from point 0 to point 1 and from point 2 to point 3.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UIElements;

public class SND_MAS2_Route : MonoBehaviour
{
    [SerializeField]
    private bool canDrawGizmos = true;
    [SerializeField]
    private Transform[] controlPoints;
    private Vector3 gizmosPosition;
#pragma warning disable IDE0051

    private void OnDrawGizmos()
    {
        if (canDrawGizmos)
        {
            for (float t = 0; t <= 1; t += 0.05f)
            {
                // Reads indexes 0 to 3, so controlPoints needs four entries. At t = 0.5 the
                // weights are 0.125, 0.375, 0.375 and 0.125.
                gizmosPosition = Mathf.Pow(1 - t, 3) * controlPoints[0].position +
                    3f * Mathf.Pow(1 - t, 2) * t * controlPoints[1].position +
                    3f * (1 - t) * Mathf.Pow(t, 2) * controlPoints[2].position +
                    Mathf.Pow(t, 3) * controlPoints[3].position;

                Gizmos.DrawSphere(gizmosPosition, 0.25f);
            }

            Gizmos.color = Color.red;
            Gizmos.DrawLine(new Vector3(controlPoints[0].position.x, 1f, controlPoints[0].position.z),
                new Vector3(controlPoints[1].position.x, 1f, controlPoints[1].position.z));
            Gizmos.DrawLine(new Vector3(controlPoints[2].position.x, 1f, controlPoints[2].position.z),
                new Vector3(controlPoints[3].position.x, 1f, controlPoints[3].position.z));
        }
    }
#pragma warning restore IDE0051
}
