/*
 * Shows up to four follower objects, which are children of this transform, and copies the player's
 * jump, lane-change and finish animations onto the ones currently shown. Followers are shown and
 * hidden strictly in index order. childIndex is therefore both the number of visible followers and
 * the next slot to fill. The player controllers change it only through SpawnChild and
 * RemoveChildren.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildrenManager : MonoBehaviour
{
    private int childIndex = 0;
    private GameObject[] children = new GameObject[4];
    void Start()
    {
        // Hierarchy children 2 to 5 become slots 0 to 3. The player controllers separately read
        // children 6 and 7, so this child order has to be kept.
        for (int i = 2; i < 6; i++)
        {
            children[i - 2] = gameObject.transform.GetChild(i).gameObject;
        }

        for (int i = 0; i < 4; i++)
        {
            children[i].SetActive(false);
        }

        // SpawnChild ignores calls beyond four, so a starting count above 4 still shows only four
        // followers.
        int startingRabbits = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetStartingRabbits();

        for (int i = 0; i < startingRabbits; i++)
        {
            SpawnChild();
        }
    }

    public void SpawnChild()
    {
        if (childIndex < 4)
        {
            children[childIndex].SetActive(true);
            childIndex++;
        }
    }

    public void RemoveChildren(int childrenCount)
    {
        // A request to remove more followers than are shown is ignored entirely. Otherwise the
        // most recently shown ones are hidden first; with 3 shown, removing 2 leaves only slot 0.
        if (childrenCount <= childIndex)
        {
            for (int i = 0; i < childrenCount; i++)
            {
                childIndex--;
                children[childIndex].SetActive(false);
            }
        }
    }

    public void ChildrenJump(bool jump)
    {
        for (int i = 0; i < childIndex; i++)
        {
            StartCoroutine(SetChildrenJump(jump, children[i].transform));
        }
    }

    /// <summary>
    /// Each follower waits a random 0 to 0.4 s before its Jump flag changes, so the followers do
    /// not switch together.
    /// </summary>
    IEnumerator SetChildrenJump(bool jump, Transform child)
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.4f));
        child.GetComponent<Animator>().SetBool("Jump", jump);
    }

    public void ChildrenLeftOrRight(string trigger)
    {
        for (int i = 0; i < childIndex; i++)
        {
            StartCoroutine(SetChildrenLeftOrRight(trigger, children[i].transform));
        }
    }

    IEnumerator SetChildrenLeftOrRight(string trigger, Transform child)
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.15f));
        child.GetComponent<Animator>().SetTrigger(trigger);
    }

    public void ChildrenFinish()
    {
        for (int i = 0; i < childIndex; i++)
        {
            children[i].GetComponent<Animator>().SetTrigger("Finish");
        }
    }
}
