using UnityEngine;
using TMPro;


public class GetTextKeyFromName : MonoBehaviour
{
    // getting the text content from the gameObject's name that stores it ("Highscore")
    void Start()
    {
        // The object's name is used as the text key, so renaming the object changes which text is
        // shown.
        gameObject.GetComponent<TextMeshProUGUI>().text = StaticManager.Instance.GetText(gameObject.name);
    }
}
