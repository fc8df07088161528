/*
 * Holds a checked and unchecked indicator pair and runs a private routine from Start.
 */
using UnityEngine;

public class TextToSpeech : MonoBehaviour
{
    public GameObject ttsUnchecked;    
    public GameObject ttsChecked;

    void Start()
    {
        textToSpeech();
    }

    void textToSpeech() {
    }
}
