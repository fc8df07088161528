/*
 * Runs the ready, 3, 2, 1, go countdown at the start of the race and, on request, a frozen pause
 * after a first-time collision text. Timer shows the five localized keys one second apart, then
 * hides the countdown text and dialogue and triggers the girl's "Exit". The collision pause shows
 * the info background, sets Time.timeScale to 0 for four real seconds, then brings the girl back
 * with "go" before restoring time.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class CountdownTimer : MonoBehaviour
{
    public TextMeshProUGUI countdownText;
    private string[] textsToShow = new string[5];
    /// <summary>
    /// Goes past the last key when the countdown ends, which ends the loop in Timer.
    /// </summary>
    private int index;
    public AudioClip clip;
    public GameObject dialogue;
    public GameObject girl;
    public GameObject infoPanelBackground;
    private Animator girlAnimator;

    // Start is called before the first frame update
    void Start()
    {
        girlAnimator = girl.GetComponent<Animator>();
        textsToShow[0] = "Race_count_ready";
        textsToShow[1] = "Race_count_3";
        textsToShow[2] = "Race_count_2";
        textsToShow[3] = "Race_count_1";
        textsToShow[4] = "Race_count_go";
        StaticManager.Instance.PlaySound(clip);
        StartCoroutine(Timer());
    }

    private IEnumerator Timer()
    {
        while (index < textsToShow.Length)
        {
            countdownText.text = StaticManager.Instance.GetText(textsToShow[index]);
            yield return new WaitForSeconds(1);
            index++;
        }
        countdownText.gameObject.SetActive(false);
        dialogue.SetActive(false);
        girlAnimator.SetTrigger("Exit");
    }

    // when the player is crashed, the time will be paused, this will occur for a few seconds, then the race will be resumed
    public void InfoTextPanelOnCollision()
    {
        StartCoroutine(infoTextPanelOnCollision());
    }

    private IEnumerator infoTextPanelOnCollision()
    {
        // This 0.8-second wait is in scaled time and runs before the freeze.
        yield return new WaitForSeconds(0.8f);
        infoPanelBackground.SetActive(true);
        Time.timeScale = 0.0f;
        // Realtime waits are needed here because a scaled wait would never finish while timeScale
        // is 0.
        yield return new WaitForSecondsRealtime(4);

        infoPanelBackground.SetActive(false);
        girlAnimator.SetTrigger("Enter");
        yield return new WaitForSecondsRealtime(1f);
        countdownText.gameObject.SetActive(true);
        dialogue.SetActive(true);
        countdownText.text = StaticManager.Instance.GetText(textsToShow[4]);
        yield return new WaitForSecondsRealtime(1.3f);
        countdownText.gameObject.SetActive(false);
        dialogue.SetActive(false);
        // Time resumes only at the end; until this line, everything that uses scaled time stays
        // held.
        Time.timeScale = 1.0f;
        girlAnimator.SetTrigger("Exit");
    }
}
