/*
 * Moves an object straight toward the target given to SetObjective at 4 units per second, growing
 * it, and destroys it below y = -1. SetObjective must be called before the first Update.
 */
using UnityEngine;

public class MiscellaneousObject : MonoBehaviour
{
    private GameObject follow;
    private int speed = 4;
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, follow.transform.position, speed * Time.deltaTime);
        if (gameObject.transform.position.y < -1)
        {
            Destroy(gameObject);
        }
        gameObject.transform.localScale += new Vector3(0.3f, 0.3f, 0f) * Time.deltaTime;
    }

    public void SetObjective(GameObject objective)
    {
        follow = objective;
    }
}
