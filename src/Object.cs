/*
 * Moves a spawned object toward the target given to SetObjective, speeding up in steps as it comes
 * down and growing at a rate set by its tag, and destroys it below y = -1. Start picks that rate
 * and may turn Fox and Wolf objects half a turn about Y, depending on StaticManager upgrade flags.
 * SetObjective must be called before the first Update.
 */
using UnityEngine;

public class Object : MonoBehaviour
{
    private GameObject follow;
    private int speed = 1;
    private float scale = 0.4f;

    private void Start()
    {
        // Growth per second is 0.9 for Fox, 0.7 for Wolf, 1 for Rabbit, and the default 0.4 for
        // any other tag.
        if (gameObject.tag == "Fox")
        {
            if (!StaticManager.Instance.upgradesDone[9])
            {
                // Rotation(0, 180, 0) gives (0, 1, 0, 0), half a turn about Y. It is applied only
                // while the flag at index 9 is unset; Wolf uses index 16.
                gameObject.transform.rotation = Rotation(0f, 180f, 0f);
            }
            scale = 0.9f;
        }
        else if (gameObject.tag == "Wolf")
        {
            if (!StaticManager.Instance.upgradesDone[16])
            {
                gameObject.transform.rotation = Rotation(0f, 180f, 0f);
            }
            scale = 0.7f;
        }
        else if (gameObject.tag == "Rabbit")
        {
            scale = 1f;
        }
    }

    void Update()
    {
        // Speed is 3 below y = 5.5 (4 for Car) and 6 for every tag below 0.5. Above 5.5 it keeps
        // its last value, which starts at 1.
        if (gameObject.transform.position.y < 5.5f)
        {
            speed = 3;
            if (gameObject.tag == "Car")
            {
                speed = 4;
            }
        }
        if (gameObject.transform.position.y < 0.5f)
        {
            speed = 6;
        }
        // MoveTowards never overshoots, so the object reaches y < -1 and is destroyed only if its
        // target lies below that height.
        transform.position = Vector3.MoveTowards(transform.position, follow.transform.position, speed * Time.deltaTime);
        if (gameObject.transform.position.y < -1)
        {
            Destroy(gameObject);
        }
        gameObject.transform.localScale += new Vector3(scale, scale, 0f) * Time.deltaTime;
    }

    public void SetObjective(GameObject objective)
    {
        follow = objective;
    }

    Quaternion Rotation(float angleX, float angleY, float angleZ)
    {
        float radianX = angleX * Mathf.Deg2Rad;
        float radianY = angleY * Mathf.Deg2Rad;
        float radianZ = angleZ * Mathf.Deg2Rad;

        float cosX = Mathf.Cos(radianX * 0.5f);
        float sinX = Mathf.Sin(radianX * 0.5f);
        float cosY = Mathf.Cos(radianY * 0.5f);
        float sinY = Mathf.Sin(radianY * 0.5f);
        float cosZ = Mathf.Cos(radianZ * 0.5f);
        float sinZ = Mathf.Sin(radianZ * 0.5f);

        float x = sinX * cosY * cosZ - cosX * sinY * sinZ;
        float y = cosX * sinY * cosZ + sinX * cosY * sinZ;
        float z = cosX * cosY * sinZ - sinX * sinY * cosZ;
        float w = cosX * cosY * cosZ + sinX * sinY * sinZ;

        return new Quaternion(x, y, z, w);
    }
}
