/*
 * Bobs this object's local y between offset and offset plus 8 via PingPong of time times speed.
 * Speed 2 gives 4-second sweeps; speed 0 holds at offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeUpAndDownAnimation : MonoBehaviour
{
    public float offset;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Animation());
    }

    IEnumerator Animation()
    {
        while (true)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, Mathf.PingPong(Time.time * speed, 8) + offset, transform.localPosition.z);
            yield return null;
        }
    }
}
