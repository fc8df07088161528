/*
 * Moves an object between markers named Left4 and Right4 on a left, idle, right, idle loop,
 * holding each state for a random 1 to 1.5 seconds. A second coroutine rocks the object about X at
 * the same time. Both coroutines write fields that Update reads every frame: state picks the
 * direction, fromLeft keeps the last walking facing during idle, and rotationX feeds the X angle
 * of every rotation Update sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BiomeAnimal4 : MonoBehaviour
{
    private enum State { left, idle, right };
    private GameObject left;
    private GameObject right;
    private State state;
    private float rotationX;
    /// <summary>
    /// True after a leftward walk and false after a rightward one. This lets idle keep the facing
    /// of the walk that came before it.
    /// </summary>
    private bool fromLeft;
    // Start is called before the first frame update
    void Start()
    {
        state = State.left;
        gameObject.transform.rotation = Rotation(0, 270, 0);
        left = GameObject.Find("Left4");
        right = GameObject.Find("Right4");
        rotationX = 0;
        fromLeft = true;
        StartCoroutine(AnimalAnimation());
        StartCoroutine(AnimalRotationAnimation());
    }

    // Update is called once per frame
    void Update()
    {
        if (state == State.left)
        {
            // The leftward facing is Y 195 and Z -13; the rightward one is (rotationX, 0, 13).
            // rotationX goes into every branch, so the rocking continues while idle.
            gameObject.transform.rotation = Rotation(rotationX, 195, -13);
            transform.position = Vector3.MoveTowards(transform.position, left.transform.position, 0.5f * Time.deltaTime);
        }
        else if (state == State.idle)
        {
            // Idle does not move the object. It only reapplies the facing of the previous walk,
            // with the current rocking angle.
            if (fromLeft == true)
            {
                gameObject.transform.rotation = Rotation(rotationX, 195, -13);
            }
            else
            {
                gameObject.transform.rotation = Rotation(rotationX, 0, 13);
            }
        }
        else
        {
            gameObject.transform.rotation = Rotation(rotationX, 0, 13);
            transform.position = Vector3.MoveTowards(transform.position, right.transform.position, 0.5f * Time.deltaTime);
        }
    }

    IEnumerator AnimalAnimation()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.idle;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.right;
            // Set together with state, so that the idle that follows keeps the rightward facing.
            fromLeft = false;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.idle;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.left;
            fromLeft = true;
        }
    }

    /// <summary>
    /// Steps rotationX by one degree per frame: down for 20 frames to -20, then up for 20 frames
    /// back to 0. That makes a 40-frame cycle, so its length in seconds depends on the frame rate.
    /// Whole-number steps on a float stay exact, so the angle returns to exactly 0 each cycle.
    /// </summary>
    IEnumerator AnimalRotationAnimation()
    {
        while (true)
        {
            for (int i = 0; i < 20; i++)
            {
                rotationX--;
                yield return null;
            }

            for (int i = 0; i < 20; i++)
            {
                rotationX++;
                yield return null;
            }
        }
    }

    /// <summary>
    /// Same Euler-to-quaternion conversion as BiomeAnimal2. For example, (0, 0, 13) leaves only the
    /// Z term: z = sin 6.5° ≈ 0.1132 and w = cos 6.5° ≈ 0.9936.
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
