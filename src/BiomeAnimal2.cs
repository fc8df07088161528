/*
 * Walks an animated object back and forth between two scene objects named Left2 and Right2. Start
 * faces it left, caches its Animator and both markers, and starts a coroutine that cycles left,
 * idle, right, idle, holding each state for a random 1 to 1.5 seconds, so one full loop takes 4 to
 * 6 seconds. Each frame, Update reads the current state to set the facing, the Walk animator flag
 * and the movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BiomeAnimal2 : MonoBehaviour
{
    private enum State { left, idle, right};
    private Animator animator;
    private GameObject left;
    private GameObject right;
    private State state;
    // Start is called before the first frame update
    void Start()
    {
        state = State.left;
        gameObject.transform.rotation = Rotation(0, 270, 0);
        animator = gameObject.GetComponent<Animator>();
        left = GameObject.Find("Left2");
        right = GameObject.Find("Right2");
        StartCoroutine(AnimalAnimation());
    }

    // Update is called once per frame
    void Update()
    {
        if (state == State.left)
        {
            gameObject.transform.rotation = Rotation(0, 270, 0);
            animator.SetBool("Walk", true);
            // MoveTowards moves at most 0.5 units per second and stops exactly on the marker
            // without overshooting. Walk stays true after arrival until the coroutine changes the
            // state.
            transform.position = Vector3.MoveTowards(transform.position, left.transform.position, 0.5f * Time.deltaTime);
        }
        else if (state == State.idle)
        {
            // Idle only clears Walk. Rotation and position keep whatever the last walking state
            // left them at.
            animator.SetBool("Walk", false);
        }
        else
        {
            gameObject.transform.rotation = Rotation(0, 90, 0);
            animator.SetBool("Walk", true);
            transform.position = Vector3.MoveTowards(transform.position, right.transform.position, 0.5f * Time.deltaTime);
        }
    }

    IEnumerator AnimalAnimation()
    {
        while (true)
        {
            // Random.Range with floats can return either bound, so each hold lasts between 1.0 and
            // 1.5 seconds inclusive.
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.idle;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.right;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.idle;
            yield return new WaitForSeconds(Random.Range(1.0f, 1.5f));
            state = State.left;
        }
    }

    /// <summary>
    /// Builds a quaternion from Euler angles in degrees, using the half-angle sines and cosines of
    /// X as roll, Y as pitch and Z as yaw. Example: (0, 270, 0) gives a half-angle of 135 degrees
    /// about Y, with sin 0.7071 and cos -0.7071, so the result is (0, 0.7071, 0, -0.7071).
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
