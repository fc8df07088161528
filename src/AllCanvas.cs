/*
 * Watches the race each frame and handles its outcome once: a victory, a defeat after a crash, or
 * a defeat at the finish when the score misses the objective. Update reads the static state of the
 * controller picked by upgrade slots 9 and 16, and the flag field makes the first matching outcome
 * the only one handled. Each outcome stops player movement, tells the SpawnManager's ObjectManager
 * to complete or stop the race, hides the score canvas and saves through StaticManager. The
 * victory panel, and the defeat panel for a finish defeat, appear 1.5 seconds later through
 * coroutines.
 */
using System.Collections;
using UnityEngine;

public class AllCanvas : MonoBehaviour
{
    public Canvas victory;
    public Canvas score;
    public Canvas defeat;
    public Canvas collisionTexts;
    /// <summary>
    /// Stays true until an outcome has been handled, then goes false so Update never calls Victory,
    /// Defeat or FinishDefeat a second time.
    /// </summary>
    bool flag = true;
    /// <summary>
    /// Read once in Start from ObjectManager and compared by exact equality with the player's
    /// score.
    /// </summary>
    int objective;
    /// <summary>
    /// Set in Start by name lookup; every outcome method dereferences it, so none of them may run
    /// before Start.
    /// </summary>
    GameObject spawnmanager;
    public AudioClip music;

    // all of its child canvas are disabled, victory and defeat panels appear when the game is finished
    public void Victory()
    {
        spawnmanager.GetComponent<ObjectManager>().CompleteRace();
        StartCoroutine(VictoryPanel());
        score.gameObject.SetActive(false);
        collisionTexts.gameObject.SetActive(false);
        StaticManager.Instance.SaveData();
        // Relies on hierarchy order: the Animator sits on the third child of this object's first
        // child.
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).GetComponent<Animator>().SetTrigger("Victory");
    }

    public void Defeat()
    {
        spawnmanager.GetComponent<ObjectManager>().StopRace();
        score.gameObject.SetActive(false);
        // Unlike FinishDefeat, a crash defeat shows its panel at once, with no delay.
        defeat.gameObject.SetActive(true);
        StaticManager.Instance.SaveData();
    }

    public void FinishDefeat()
    {
        spawnmanager.GetComponent<ObjectManager>().StopRace();
        score.gameObject.SetActive(false);
        StartCoroutine(DefeatPanel());
        StaticManager.Instance.SaveData();
    }

    void Start()
    {
        spawnmanager = GameObject.Find("SpawnManager");
        objective = spawnmanager.GetComponent<ObjectManager>().GetObjective();
        StaticManager.Instance.PlayMusic(music);
    }

    void Update()
    {
        // if the player has the fox upgrades, the finish sequence is due to be the score is equal to the objective,
        // if not, it is due depending if the player lose by crashing against something
        // if the player has the wolf upgrades, also active the panel
        // the finish sequence is the same for the wolf and rabbit variants, only one condition for both
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            // Order matters: a crash wins whether or not the race is finished, and otherwise
            // nothing happens until gameFinished is set. For example, with objective 20 and
            // gameFinished set, a score of 20 gives Victory and a score of 18 gives FinishDefeat.
            if (FoxController.hasLost == false && ObjectManager.gameFinished == true && objective == FoxController.score && flag == true)
            {
                FoxController.canMove = false;
                Victory();
                flag = false;
            }
            else if (FoxController.hasLost == true && flag == true)
            {
                FoxController.canMove = false;
                Defeat();
                flag = false;
            }
            else if (FoxController.hasLost == false && ObjectManager.gameFinished == true && objective != FoxController.score && flag == true)
            {
                FoxController.canMove = false;
                FinishDefeat();
                flag = false;
            }
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            // Wolf is chosen whenever slot 16 is set, even if slot 9 is set too.
            if (WolfController.hasLost == false && ObjectManager.gameFinished == true && objective == WolfController.score && flag == true)
            {
                WolfController.canMove = false;
                Victory();
                flag = false;
            }
            else if (WolfController.hasLost == true && flag == true)
            {
                WolfController.canMove = false;
                Defeat();
                flag = false;
            }
            else if (WolfController.hasLost == false && ObjectManager.gameFinished == true && objective != WolfController.score && flag == true)
            {
                WolfController.canMove = false;
                FinishDefeat();
                flag = false;
            }
        }
        else
        {
            // Rabbit is the fallback when neither slot 9 nor slot 16 is set.
            if (RabbitController.hasLost == false && ObjectManager.gameFinished == true && objective == RabbitController.score && flag == true)
            {
                RabbitController.canMove = false;
                Victory();
                flag = false;
            }
            else if (RabbitController.hasLost == true && flag == true)
            {
                RabbitController.canMove = false;
                Defeat();
                flag = false;
            }
            else if (RabbitController.hasLost == false && ObjectManager.gameFinished == true && objective != RabbitController.score && flag == true)
            {
                RabbitController.canMove = false;
                FinishDefeat();
                flag = false;
            }
        }
    }

    private IEnumerator VictoryPanel()
    {
        // Scaled time, so the panel stays hidden for longer while Time.timeScale is 0.
        yield return new WaitForSeconds(1.5f);
        victory.gameObject.SetActive(true);
    }

    private IEnumerator DefeatPanel()
    {
        yield return new WaitForSeconds(1.5f);
        defeat.gameObject.SetActive(true);
    }
}
