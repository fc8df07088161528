/*
 * Types out a text looked up by key one word at a time, playing a sound for each word, and lets a
 * click reveal the whole text early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TextWordByWord : MonoBehaviour
{
    
    public bool coroutineRunning;
    /// <summary>
    /// Three clips are expected, because TextByWord picks index 0, 1 or 2.
    /// </summary>
    public AudioClip[] audioClips = new AudioClip[3];
    public bool canClick;

    public void ShowTextByWord(string key, TextMeshProUGUI textMeshPro)
    {
        StartCoroutine(TextByWord(StaticManager.Instance.GetText(key), textMeshPro));
    }
    IEnumerator TextByWord(string text, TextMeshProUGUI textMeshPro)
    {
        coroutineRunning = true;
        canClick = false;
        string[] textArray = text.Split(' ');
        textMeshPro.text = "";
        // The int upper bound is exclusive, giving 0 to 2. One clip is chosen per text and
        // repeated for each word.
        int random = Random.Range(0, 3);
        for (int i = 0; i < textArray.Length; i++)
        {
            StaticManager.Instance.PlaySound(audioClips[random]);
            textMeshPro.text += textArray[i] + " ";
            // One word every 0.1 s, so a 20-word line takes about 2 s. Consecutive spaces produce
            // empty words that still take a step.
            yield return new WaitForSeconds(0.1f);    
        }
        canClick = true;
        coroutineRunning = false;
        yield return null;
    }
    public void ShowEntireText(string key, TextMeshProUGUI textMeshPro)
    {
        // Acts only while typing. StopAllCoroutines ends every coroutine on this component, and
        // then the full text replaces the partial one.
        if (coroutineRunning)
        {
            StopAllCoroutines();
            coroutineRunning = false;
            textMeshPro.text = StaticManager.Instance.GetText(key);
        }
    }
}
