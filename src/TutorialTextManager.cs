/*
 * Runs a click-through tutorial. Start stores nine text keys and shows the first in text1. Each
 * accepted left click in Update raises index by one and passes the next entry to the
 * TextWordByWord component on this GameObject. A click counts only when the settings canvas is
 * hidden, the click misses any object named SettingsImage, gameText.canClick is set and no
 * word-by-word coroutine is running. Along the way the script switches which dialogue panel and
 * object is active, and at two steps hands the next text to a coroutine that first waits for the
 * girl's exit or enter animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class TutorialTextManager : MonoBehaviour
{

    public GameObject dialogue1;
    public GameObject dialogue2;
    public GameObject dialogue3;
    public GameObject dialogue4;
    public GameObject dialogue5;

    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public GameObject object5;
    public GameObject understoodButton;
    public GameObject repeatButton;
    public GameObject settingsCanvas;

    public GameObject controls;

    /// <summary>
    /// Ordered by step: entry i is shown when index reaches i. The length of 9 also bounds the
    /// check in Update.
    /// </summary>
    private string[] textsToShow = new string[9];
    /// <summary>
    /// Current step, starting at 0. Only Update raises it, one per accepted click, up to 8.
    /// </summary>
    private int index;
    private TextWordByWord gameText;

    public TextMeshProUGUI text1;
    public TextMeshProUGUI text2;
    public TextMeshProUGUI text3;
    public TextMeshProUGUI text4;
    public TextMeshProUGUI text5;


    private Animator girlAnimator;

    // Start is called before the first frame update
    void Start()
    {
        textsToShow[0] = "Race_tutorial_1";
        textsToShow[1] = "Race_tutorial_2_a";
        textsToShow[2] = "Race_tutorial_2_b";
        textsToShow[3] = "Race_tutorial_3";
        textsToShow[4] = "Race_tutorial_4";
        textsToShow[5] = "Race_tutorial_5";
        textsToShow[6] = "Race_tutorial_6";
        textsToShow[7] = "Race_tutorial_7";
        textsToShow[8] = "Race_tutorial_ok";

        // TextWordByWord must be on this same GameObject, because its canClick and
        // coroutineRunning flags gate every step in Update.
        gameText = this.gameObject.GetComponent<TextWordByWord>();
        // Needs a scene object named Girl with an Animator. If Find returns null, GetComponent
        // throws and Start ends before the first text is shown.
        girlAnimator = GameObject.Find("Girl").GetComponent<Animator>();
        gameText.ShowTextByWord(textsToShow[index], text1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !settingsCanvas.activeSelf)
        {
            // After the last step index is 8, and no case handles 8, so from then on clicks fall
            // through the switch and do nothing.
            if (index < textsToShow.Length)
            {
                if (gameText.canClick)
                {
                    PointerEventData ped = new PointerEventData(EventSystem.current);
                    ped.position = Input.mousePosition;
                    var results = new List<RaycastResult>();
                    EventSystem.current.RaycastAll(ped, results);
                    // The switch is the body of this if. A click whose screen position hits any
                    // raycast target named SettingsImage is discarded, so opening settings does
                    // not also advance the tutorial.
                    if(!results.Any(result => result.gameObject.name.Equals("SettingsImage")))
                    switch (index)
                    {
                        case 0:
                            // Every case waits until the current text has finished, then raises
                            // index before reading textsToShow, so case n shows entry n+1.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                girlAnimator.SetTrigger("Exit");
                                dialogue1.SetActive(false);
                                // The next text is not shown here; the coroutine shows it after
                                // the exit animation. Clicks wait until that text has appeared.
                                gameText.canClick = false;
                                StartCoroutine(ExitAnimation());
                            }
                            break;
                        case 1:
                            // Entry 2 reuses dialogue2 and text2, which ExitAnimation filled with
                            // entry 1.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                gameText.ShowTextByWord(textsToShow[index], text2);
                            }
                            break;
                        case 2:
                            // Cases 2 to 4 share one pattern: hide the previous panel, show the
                            // next panel and its object, and print the next entry there. For
                            // example, case 3 moves from dialogue3 to dialogue4 and shows entry 4
                            // in text4.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                dialogue2.SetActive(false);
                                dialogue3.SetActive(true);
                                object3.SetActive(true);
                                gameText.ShowTextByWord(textsToShow[index], text3);
                            }
                            break;
                        case 3:
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                dialogue3.SetActive(false);
                                dialogue4.SetActive(true);
                                object4.SetActive(true);
                                gameText.ShowTextByWord(textsToShow[index], text4);
                            }
                            break;
                        case 4:
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                dialogue4.SetActive(false);
                                dialogue5.SetActive(true);
                                object5.SetActive(true);
                                gameText.ShowTextByWord(textsToShow[index], text5);
                            }
                            break;
                        case 5:
                            // Mirrors case 0: clearing canClick blocks clicks during the enter
                            // animation, and GirlEnterAnimation shows entry 6 in text1 about 1.35
                            // seconds later.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                dialogue5.SetActive(false);
                                gameText.canClick = false;
                                StartCoroutine(GirlEnterAnimation());
                            }
                            break;
                        case 6:
                            // Back on text1 with entry 7, while the controls object replaces
                            // object3 and object5.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                gameText.ShowTextByWord(textsToShow[index], text1);
                                object3.SetActive(false);
                                object5.SetActive(false);
                                controls.SetActive(true);
                            }
                            break;
                        case 7:
                            // Shows the final entry 8, and Buttons reveals the two buttons one
                            // second later.
                            if (!gameText.coroutineRunning)
                            {
                                index++;
                                controls.SetActive(false);
                                gameText.ShowTextByWord(textsToShow[index], text1);
                                StartCoroutine(Buttons());
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads index when it resumes, which is still 1, as clicks wait for the text it shows.
    /// </summary>
    IEnumerator ExitAnimation()
    {
        yield return new WaitForSeconds(1.5f);
        dialogue2.SetActive(true);
        object2.SetActive(true);
        gameText.ShowTextByWord(textsToShow[index], text2);
    }

    /// <summary>
    /// Started only from case 7. It waits one second, then activates both buttons.
    /// </summary>
    IEnumerator Buttons()
    {
        yield return new WaitForSeconds(1);
        understoodButton.SetActive(true);
        repeatButton.SetActive(true);
    }

    /// <summary>
    /// Started only from case 5, with index already 6. The Enter trigger fires first. After 1.1
    /// seconds dialogue1 returns with text1 emptied, so its old words stay hidden during the
    /// further 0.25 second wait, and then entry 6 is shown.
    /// </summary>
    IEnumerator GirlEnterAnimation()
    {
        girlAnimator.SetTrigger("Enter");
        yield return new WaitForSeconds(1.1f);
        dialogue1.SetActive(true);
        text1.text = "";
        yield return new WaitForSeconds(0.25f);
        gameText.ShowTextByWord(textsToShow[index], text1);
    }
}
