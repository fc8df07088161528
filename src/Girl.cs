using System.Collections;
using UnityEngine;

public class Girl : MonoBehaviour
{
    public GameObject dialogue;
    private void Start()
    {
        StartCoroutine(DialogueAppear());
    }

    // active the dialogue about the game mode
    private IEnumerator DialogueAppear()
    {
        // Waits 1.5 seconds so the dialogue appears after the scene has opened.
        yield return new WaitForSeconds(1.5f);
        dialogue.SetActive(true);
    }
}
