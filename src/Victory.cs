/*
 * Fills the victory panel when it becomes active. Start plays the victory clip, shows the score
 * and gems of the controller picked by upgrade slots 9 and 16 together with the ObjectManager
 * objective, and calls StaticManager.UseEcoGems with 5 at once. It then starts two coroutines:
 * CompletedTick plays the tick's idle animation after one second. BonusGems counts the bonus label
 * up, then starts the four fireworks and enables the continue button.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Victory : MonoBehaviour
{
    public TextMeshProUGUI objective;
    public TextMeshProUGUI ecoGemsText;
    public TextMeshProUGUI bonusText;
    public TextMeshProUGUI scoreText;
    public AudioClip clip;
    public GameObject completedTick;
    /// <summary>
    /// Drives only the displayed count; the amount passed to UseEcoGems is the literal 5.
    /// </summary>
    int bonusGems;   
    ParticleSystem firework1;
    ParticleSystem firework2;
    ParticleSystem firework3;
    ParticleSystem firework4;
    public Button continueButton;

    // during the victory conditions, ecogems are claimed and displayed
    void Start()
    {
        StaticManager.Instance.PlaySound(clip);
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            ecoGemsText.text = FoxController.ecoGems.ToString();
            scoreText.text = FoxController.score.ToString();
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            ecoGemsText.text = WolfController.ecoGems.ToString();
            scoreText.text = WolfController.score.ToString();
        }
        else
        {
            ecoGemsText.text = RabbitController.ecoGems.ToString();
            scoreText.text = RabbitController.score.ToString();
        }

        objective.text = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetObjective().ToString();
        bonusGems = 0;
        
        // The fireworks must be children 1 to 4, in that order, of this object.
        firework1 = gameObject.transform.GetChild(1).GetComponent<ParticleSystem>();
        firework2 = gameObject.transform.GetChild(2).GetComponent<ParticleSystem>();
        firework3 = gameObject.transform.GetChild(3).GetComponent<ParticleSystem>();
        firework4 = gameObject.transform.GetChild(4).GetComponent<ParticleSystem>();
        StartCoroutine(BonusGems());
        StartCoroutine(CompletedTick());
        StaticManager.Instance.UseEcoGems(5);
        // Triggers "Victory" on the Animator of the score text's parent.
        scoreText.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Victory");
    }

    // counts from 0 to 5 ecoGems, then plays the fireworks
    private IEnumerator BonusGems()
    {
        yield return new WaitForSeconds(2);
        // Shows "+0" through "+5", six labels 0.1 seconds apart, and leaves the loop when
        // bonusGems reaches 6. With the 2-second delay, the fireworks start about 2.6 seconds
        // after Start.
        while (bonusGems <= 5)
        {
            bonusText.text = "+" + bonusGems.ToString();
            bonusGems++;
            yield return new WaitForSeconds(0.1f);
        }
        firework1.gameObject.SetActive(true);
        firework2.gameObject.SetActive(true);
        firework3.gameObject.SetActive(true);
        firework4.gameObject.SetActive(true);
        firework1.Play();
        firework2.Play();
        firework3.Play();
        firework4.Play();
        continueButton.interactable = true;
        yield return null;
    }

    private IEnumerator CompletedTick()
    {
        yield return new WaitForSeconds(1);
        // Scaled time, so the tick reaches its idle state one second after Start, before the bonus
        // count begins.
        completedTick.GetComponent<Animator>().SetTrigger("Idle");
    }
}
