/*
 * Enables the attached button only while StaticManager reports a saved game, fetching the button
 * and rechecking the flag every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowContinueButton : MonoBehaviour
{
    private Button continueButton;
    // Update is called once per frame
    void Update()
    {
        continueButton = gameObject.GetComponent<Button>();
        if(StaticManager.Instance.savedGame) {
            continueButton.interactable = true;
        }else {
            continueButton.interactable = false;
        }
    }
}
