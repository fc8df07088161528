/*
 * Flies a sprite back and forth horizontally while swapping its image. Start caches the
 * SpriteRenderer and markers named Left3 and Right3, then starts the sprite-swapping coroutine.
 * Update moves toward the current marker at 3 units per second and turns the object about Y to
 * face its travel direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Eagle : MonoBehaviour
{
    private enum GoTo { left, right};
    private SpriteRenderer spriteRenderer;
    public Sprite image1;
    public Sprite image2;
    private GameObject left;
    private GameObject right;
    private GoTo goTo;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        left = GameObject.Find("Left3");
        right = GameObject.Find("Right3");
        goTo = GoTo.left;
        StartCoroutine(Animation());
    }

    // Update is called once per frame
    void Update()
    {
        if (goTo == GoTo.right)
        {
            // Turning 180 degrees about Y mirrors the sprite for rightward travel. Rotation(0, 0,
            // 0) gives the identity (0, 0, 0, 1), since every sine is 0 and every cosine is 1.
            gameObject.transform.rotation = Rotation(0, 180, 0);
            transform.position = Vector3.MoveTowards(transform.position, right.transform.position, 3.0f * Time.deltaTime);
        }
        else
        {
            gameObject.transform.rotation = Rotation(0, 0, 0);
            transform.position = Vector3.MoveTowards(transform.position, left.transform.position, 3.0f * Time.deltaTime);
        }

        // Direction changes only when x passes -10 or 10, not when a marker is reached.
        // MoveTowards halts on a marker, so a turn happens only if the marker lies beyond these
        // bounds.
        if (gameObject.transform.position.x < -10)
        {
            goTo = GoTo.right;
        }
        if (gameObject.transform.position.x > 10)
        {
            goTo = GoTo.left;
        }
    }

    /// <summary>
    /// Shows image1 for a random 2 to 5 seconds, then image2, image1 and image2 for 0.2 seconds
    /// each, then loops back to image1. This gives a quick three-step alternation after each long
    /// hold.
    /// </summary>
    IEnumerator Animation()
    {
        while (true)
        {
            spriteRenderer.sprite = image1;
            yield return new WaitForSeconds(Random.Range(2.0f, 5.0f));
            spriteRenderer.sprite = image2;
            yield return new WaitForSeconds(0.2f);
            spriteRenderer.sprite = image1;
            yield return new WaitForSeconds(0.2f);
            spriteRenderer.sprite = image2;
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Same degree-based Euler-to-quaternion conversion as the animal scripts. Only Y is ever
    /// nonzero here: (0, 180, 0) gives (0, 1, 0, about 0).
    /// </summary>
    private Quaternion Rotation(float angleX, float angleY, float angleZ)
    {
        float roll = angleX * Mathf.Deg2Rad;
        float pitch = angleY * Mathf.Deg2Rad;
        float yaw = angleZ * Mathf.Deg2Rad;
        float rollOver2 = roll * 0.5f;
        float sinRollOver2 = Mathf.Sin(rollOver2);
        float cosRollOver2 = Mathf.Cos(rollOver2);
        float pitchOver2 = pitch * 0.5f;
        float sinPitchOver2 = Mathf.Sin(pitchOver2);
        float cosPitchOver2 = Mathf.Cos(pitchOver2);
        float yawOver2 = yaw * 0.5f;
        float sinYawOver2 = Mathf.Sin(yawOver2);
        float cosYawOver2 = Mathf.Cos(yawOver2);
        Quaternion result = new Quaternion();
        result.x = sinRollOver2 * cosPitchOver2 * cosYawOver2 - cosRollOver2 * sinPitchOver2 * sinYawOver2;
        result.y = cosRollOver2 * sinPitchOver2 * cosYawOver2 + sinRollOver2 * cosPitchOver2 * sinYawOver2;
        result.z = cosRollOver2 * cosPitchOver2 * sinYawOver2 - sinRollOver2 * sinPitchOver2 * cosYawOver2;
        result.w = cosRollOver2 * cosPitchOver2 * cosYawOver2 + sinRollOver2 * sinPitchOver2 * sinYawOver2;
        return result;
    }
}
