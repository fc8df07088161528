using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class IntroTextManager : MonoBehaviour
{
    public TextMeshProUGUI text;
    private TextWordByWord gameText;
    /// <summary>
    /// These are text keys, shown in order; index points at the one now on screen.
    /// </summary>
    private string[] textsToShow = new string[4];
    private int index;
    public GameObject difficultyButtons;
    public GameObject settingsCanvas;
    private Ray ray;
    private RaycastHit hit;

    void Start()
    {
        textsToShow[0] = "Intro_presentation_1";
        textsToShow[1] = "Intro_presentation_2";
        textsToShow[2] = "GameMode_text_1";
        textsToShow[3] = "GameMode_text_2";
        gameText = gameObject.GetComponent<TextWordByWord>();
        StartCoroutine(StartDelayed());
    }

    private void Update()
    {
        // if we left click outside the settings button, the current text is completed or the next one is shown
        if (Input.GetMouseButtonDown(0) && !settingsCanvas.activeSelf && index < textsToShow.Length)
        {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.position = Input.mousePosition;
            var raycastResults = new System.Collections.Generic.List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerEventData, raycastResults);
            // Clicks that land on the SettingsButton do not move the intro forward.
            if (raycastResults.Any(result => result.gameObject.name.Equals("SettingsButton")) == false)
            {
                // A first click while a text is still being written shows all of it at once; the
                // next click moves on. Before the first text has begun, a click does nothing.
                if (gameText.coroutineRunning == true)
                {
                    gameText.ShowEntireText(textsToShow[index], text);
                }
                else if (text.text != "")
                {
                    // After the last text, index reaches the array length, and that stops further
                    // clicks.
                    index++;
                    if (index < textsToShow.Length)
                    {
                        gameText.ShowTextByWord(textsToShow[index], text);
                    }
                }
            }
        }
        // once text is over, the difficulty buttons will appear
        if (index >= textsToShow.Length)
        {
            difficultyButtons.gameObject.SetActive(true);
        }
    }

    // wait a couple of seconds before writing the first text the first time the intro begins
    IEnumerator StartDelayed()
    {
        yield return new WaitForSeconds(0.5f);
        gameText.ShowTextByWord(textsToShow[index], text);
    }
}
