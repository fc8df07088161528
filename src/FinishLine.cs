/*
 * Grows the object by 0.9 per second in x and y until x reaches 1.05, and pins it to a fixed
 * position every frame.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    Vector3 pos = new Vector3(-0.43f, 6.08f, 0f);

    void Update()
    {
        if (transform.localScale.x < 1.05f)
        {
            gameObject.transform.localScale += new Vector3(0.9f, 0.9f, 0) * Time.deltaTime;
        }
        gameObject.transform.position = pos;
    }
}
