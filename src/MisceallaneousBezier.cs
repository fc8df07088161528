/*
 * Moves a decorative object along one of two fixed quadratic Bezier curves, chosen by which side
 * of x = 0 it spawns on. The object grows as it moves and is destroyed once it drops below y = -1.
 */
using UnityEngine;

public class MisceallaneousBezier : MonoBehaviour
{
    private Vector3[] pathPoints = new Vector3[3];
    private float t;
    private float speed = 0.75f;

    void Start()
    {
        // Only the sign of the spawn x matters, because the first Update replaces the position
        // with a point on the curve. x = 0 takes the right-hand path.
        if (transform.position.x < 0)
        {
            pathPoints[0] = new Vector3(-3.9f, 5.07f, 0f);
            pathPoints[1] = new Vector3(-5.52f, 3.04f, 0f);
            pathPoints[2] = new Vector3(-8.6f, -1.015f, 0f);
        }
        else
        {
            pathPoints[0] = new Vector3(3.37f, 4.74f, 0f);
            pathPoints[1] = new Vector3(4.93f, 2.56f, 0f);
            pathPoints[2] = new Vector3(7.75f, -1.016f, 0f);
        }
    }

    void Update()
    {
        // At speed 0.75 the curve takes about 1.33 s. Clamping t to 1 places the last frame
        // exactly on pathPoints[2], whose y is below -1, so that frame triggers the Destroy.
        t += Time.deltaTime * speed;
        if (t > 1)
        {
            t = 1;
        }

        Vector3 position = CalculateBezierPoint(t);

        transform.position = position;

        if (t >= 1)
        {
            t = 0;
        }

        if (gameObject.transform.position.y < -1)
        {
            Destroy(gameObject);
        }
        gameObject.transform.localScale += new Vector3(0.3f, 0.3f, 0f) * Time.deltaTime;
    }

    private Vector3 CalculateBezierPoint(float t)
    {
        Vector3 p0 = pathPoints[0];
        Vector3 p1 = pathPoints[1];
        Vector3 p2 = pathPoints[2];

        float u = 1 - t;
        float uu = u * u;

        // (1-t)^2 p0 + 2(1-t)t p1 + t^2 p2; at t = 0.5 the weights are 0.25, 0.5 and 0.25.
        Vector3 finalPosition = uu * p0;
        finalPosition += 2 * u * t * p1;
        finalPosition += t * t * p2;

        return finalPosition;
    }
}
