/*
 * Keeps a checked and unchecked indicator pair in sync with the shared largerText flag in
 * StaticManager, both on load and whenever the toggle is pressed.
 */
using UnityEngine;

public class LargerText : MonoBehaviour
{        
    public GameObject largerTextUnchecked;
    public GameObject largerTextChecked;

    void Start()
    {
        largerText();
    }

    /// <summary>
    /// Flips the flag, then redraws so the indicators match it.
    /// </summary>
    public void LargerTextToggle()
    {
        if(StaticManager.Instance.largerText) {
            StaticManager.Instance.largerText = false;
        }else {
            StaticManager.Instance.largerText = true;
        }
        largerText();
    }

    void largerText() {
        if(StaticManager.Instance.largerText) {
            largerTextUnchecked.gameObject.SetActive(false);
            largerTextChecked.gameObject.SetActive(true);
        }else {
            largerTextUnchecked.gameObject.SetActive(true);
            largerTextChecked.gameObject.SetActive(false);
        }
    }
}
