/*
 * Starts the "Run" animation after a random delay of up to 0.3 seconds, so copies of this object
 * run out of step.
 */
using System.Collections;
using UnityEngine;

public class ChildAnimation : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(StartAnimation());
    }

    private IEnumerator StartAnimation()
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.3f));
        gameObject.GetComponent<Animator>().Play("Run");
    }
}
