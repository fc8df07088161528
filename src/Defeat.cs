/*
 * Fills the defeat panel when it becomes active. Start reads the static score and gems of the
 * controller picked by upgrade slots 9 and 16. It sets bonusGems to 1 after a crash, also calling
 * that player's LoseRace, or to 5 when the race ended short of the objective. It passes that
 * number to StaticManager.UseEcoGems, shows the objective, starts the defeat text and stops the
 * race. Cross then reveals the cross animation and only afterwards enables the continue button.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Defeat : MonoBehaviour
{
    public TextMeshProUGUI ecoGemsText;
    public TextMeshProUGUI bonusText;
    public TextMeshProUGUI objectiveText;
    public TextMeshProUGUI scoreText;
    public GameObject cross;
    int bonusGems;
    public Button continueButton;

    // during the defeat conditions, ecogems are claimed and displayed
    void Start()
    {
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            if (FoxController.hasLost == true)
            {
                bonusGems = 1;
                // Finds the spawned player by its clone name; LoseRace is called only in the crash
                // case.
                GameObject.Find("FoxPlayer(Clone)").GetComponent<FoxController>().LoseRace();
            }
            else
            {
                bonusGems = 5;
            }
            ecoGemsText.text = FoxController.ecoGems.ToString();
            scoreText.text = FoxController.score.ToString();
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            if (WolfController.hasLost == true)
            {
                bonusGems = 1;
                GameObject.Find("WolfPlayer(Clone)").GetComponent<WolfController>().LoseRace();
            }
            else
            {
                bonusGems = 5;
            }
            ecoGemsText.text = WolfController.ecoGems.ToString();
            scoreText.text = WolfController.score.ToString();
        }
        else
        {
            if (RabbitController.hasLost == true)
            {
                bonusGems = 1;
                GameObject.Find("RabbitPlayer(Clone)").GetComponent<RabbitController>().LoseRace();
            }
            else
            {
                bonusGems = 5;
            }
            ecoGemsText.text = RabbitController.ecoGems.ToString();
            scoreText.text = RabbitController.score.ToString();
        }
        
        objectiveText.text = GameObject.Find("SpawnManager").GetComponent<ObjectManager>().GetObjective().ToString();
        // Called after the branch so each path passes its own amount, 1 or 5.
        StaticManager.Instance.UseEcoGems(bonusGems);
        GameObject.Find("CollisionTexts").GetComponent<CollisionTexts>().DefeatText();
        GameObject.Find("SpawnManager").GetComponent<ObjectManager>().StopRace();
        StartCoroutine(Cross());
    }

    private IEnumerator Cross()
    {
        yield return new WaitForSeconds(1);
        cross.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        cross.GetComponent<Animator>().SetTrigger("Idle");
        yield return new WaitForSeconds(0.5f);
        // Scaled waits of 1 + 0.7 + 0.5 make the button usable 2.2 seconds after Start.
        continueButton.interactable = true;
    }
}
