/*
 * Shows a short localized message after the player hits something, and pauses the race the first
 * time a given message is seen. Start fills a table of text keys, one row per player animal chosen
 * from upgrade slots 9 and 16, with three keys for each kind of object hit. ShowCollisionText
 * starts ShowText only when no message is on screen. ShowText picks a random key within the hit
 * kind's range, marks it seen in StaticManager's per-animal list and, on first sight, asks
 * CountdownTimer for the pause panel. It then shows the text for 6.5 seconds. DefeatText sets the
 * defeat message in its place.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class CollisionTexts : MonoBehaviour
{
    /// <summary>
    /// Row 0 holds 18 keys, including the carrot range 15 to 17, while rows 1 and 2 hold 15 keys
    /// each.
    /// </summary>
    string[][] collisionTexts = new string[3][];
    /// <summary>
    /// The row of the table used for this player: 0 rabbit, 1 fox, 2 wolf.
    /// </summary>
    int index;
    /// <summary>
    /// Each pair gives an inclusive index range of three keys. ShowText adds 1 to the end because
    /// integer Random.Range excludes its maximum, so fox_beginning 3 and fox_ending 5 give
    /// Random.Range(3, 6), which yields 3, 4 or 5.
    /// </summary>
    const int rabbit_beginning = 0;
    const int rabbit_ending = 2;
    const int fox_beginning = 3;
    const int fox_ending = 5;
    const int wolf_beginning = 6;
    const int wolf_ending = 8;
    const int car_beginning = 9;
    const int car_ending = 11;
    const int bacterium_beginning = 12;
    const int bacterium_ending = 14;
    const int carrot_beginning = 15;
    const int carrot_ending = 17;
    /// <summary>
    /// False while a message is on screen; collisions during that time show nothing and are not
    /// queued.
    /// </summary>
    bool showCollisionText;
    public TextMeshProUGUI collisionText;
    Animator textAnimator;
    CountdownTimer timer;

    void Start()
    {
        // Expects a CountdownTimer on the first child of the object named AllCanvas; ShowText
        // needs it for the first-time pause.
        timer = GameObject.Find("AllCanvas").transform.GetChild(0).GetComponent<CountdownTimer>();
        collisionTexts[0] = new string[18];
        collisionTexts[1] = new string[15];
        collisionTexts[2] = new string[15];
        collisionTexts[0][0] = "Rabbit_rabbit_1";
        collisionTexts[0][1] = "Rabbit_rabbit_2";
        collisionTexts[0][2] = "Rabbit_rabbit_3";
        collisionTexts[0][3] = "Rabbit_fox_1";
        collisionTexts[0][4] = "Rabbit_fox_2";
        collisionTexts[0][5] = "Rabbit_fox_3";
        collisionTexts[0][6] = "Rabbit_wolf_1";
        collisionTexts[0][7] = "Rabbit_wolf_2";
        collisionTexts[0][8] = "Rabbit_wolf_3";
        collisionTexts[0][9] = "Rabbit_car_1";
        collisionTexts[0][10] = "Rabbit_car_2";
        collisionTexts[0][11] = "Rabbit_car_3";
        collisionTexts[0][12] = "Rabbit_bacterium_1";
        collisionTexts[0][13] = "Rabbit_bacterium_2";
        collisionTexts[0][14] = "Rabbit_bacterium_3";
        collisionTexts[0][15] = "Rabbit_carrot_1";
        collisionTexts[0][16] = "Rabbit_carrot_2";
        collisionTexts[0][17] = "Rabbit_carrot_3";
        collisionTexts[1][0] = "Fox_rabbit_1";
        collisionTexts[1][1] = "Fox_rabbit_2";
        collisionTexts[1][2] = "Fox_rabbit_3";
        collisionTexts[1][3] = "Fox_fox_1";
        collisionTexts[1][4] = "Fox_fox_2";
        collisionTexts[1][5] = "Fox_fox_3";
        collisionTexts[1][6] = "Fox_wolf_1";
        collisionTexts[1][7] = "Fox_wolf_2";
        collisionTexts[1][8] = "Fox_wolf_3";
        collisionTexts[1][9] = "Fox_car_1";
        collisionTexts[1][10] = "Fox_car_2";
        collisionTexts[1][11] = "Fox_car_3";
        collisionTexts[1][12] = "Fox_bacterium_1";
        collisionTexts[1][13] = "Fox_bacterium_2";
        collisionTexts[1][14] = "Fox_bacterium_3";
        collisionTexts[2][0] = "Wolf_rabbit_1";
        collisionTexts[2][1] = "Wolf_rabbit_2";
        collisionTexts[2][2] = "Wolf_rabbit_3";
        collisionTexts[2][3] = "Wolf_fox_1";
        collisionTexts[2][4] = "Wolf_fox_2";
        collisionTexts[2][5] = "Wolf_fox_3";
        collisionTexts[2][6] = "Wolf_wolf_1";
        collisionTexts[2][7] = "Wolf_wolf_2";
        collisionTexts[2][8] = "Wolf_wolf_3";
        collisionTexts[2][9] = "Wolf_car_1";
        collisionTexts[2][10] = "Wolf_car_2";
        collisionTexts[2][11] = "Wolf_car_3";
        collisionTexts[2][12] = "Wolf_bacterium_1";
        collisionTexts[2][13] = "Wolf_bacterium_2";
        collisionTexts[2][14] = "Wolf_bacterium_3";
        
        // index to refer the animal of the player for showing the respective collision texts
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            // Fox only when slot 9 is set and slot 16 is not, the same test the other race scripts
            // use.
            index = 1;
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            // Wolf whenever slot 16 is set, whatever slot 9 holds.
            index = 2;
        }
        else
        {
            index = 0;
        }
        showCollisionText = true;
        // Finds the first Animator on this object or its children; it drives the InfoPanel, Defeat
        // and DefeatIdle states.
        textAnimator = transform.GetComponentInChildren<Animator>();
    }

    // show the collision text when the player crashes with an obstacle
    public void ShowCollisionText(string collision)
    {
        // Returns without effect while a message is still showing.
        if (showCollisionText == true)
        {
            StartCoroutine(ShowText(collision));
        }    
    }

    private IEnumerator ShowText(string collision)
    {
        int aux = 0;
        // An unrecognised name matches no case and leaves aux at 0, the first rabbit key's index.
        switch (collision)
        {
            // select a random collision text inside the reference affected
            case "Rabbit":
                 aux = Random.Range(rabbit_beginning, rabbit_ending + 1);
                break;
            case "Fox":
                aux = Random.Range(fox_beginning, fox_ending + 1);
                break;
            case "Wolf":
                aux = Random.Range(wolf_beginning, wolf_ending + 1);
                break;
            case "Carrot":
                aux = Random.Range(carrot_beginning, carrot_ending + 1);
                break;
            case "Car":
                aux = Random.Range(car_beginning, car_ending + 1);
                break;
            case "Bacterium":
                aux = Random.Range(bacterium_beginning, bacterium_ending + 1);
                break;
            default:
                break;
        }

        if (index == 0)
        {
            // Records that this text has been seen, in the StaticManager list for the player's
            // animal; the first time it is seen, the race pauses on the info panel.
            if (StaticManager.Instance.collisionTextsRabbit[aux] == false)
            {
                // Marked before the pause is requested, so a later hit that picks the same key
                // shows its text but does not pause again.
                StaticManager.Instance.collisionTextsRabbit[aux] = true;
                timer.InfoTextPanelOnCollision();
            }
        }
        else if (index == 1)
        {
            if (StaticManager.Instance.collisionTextsFox[aux] == false)
            {
                StaticManager.Instance.collisionTextsFox[aux] = true;
                timer.InfoTextPanelOnCollision();
            }
        }
        else
        {
            if (StaticManager.Instance.collisionTextsWolf[aux] == false)
            {
                StaticManager.Instance.collisionTextsWolf[aux] = true;
                timer.InfoTextPanelOnCollision();
            }
        }

        // Set only after the key has been chosen and the seen-list updated; it blocks further
        // messages until the wait below ends.
        showCollisionText = false;
        collisionText.text = StaticManager.Instance.GetText(collisionTexts[index][aux]);
        textAnimator.SetBool("InfoPanel", true);
        // Scaled time, so when CountdownTimer freezes time for the first-time pause, the text
        // stays up for that extra time as well.
        yield return new WaitForSeconds(6.5f);
        textAnimator.SetBool("InfoPanel", false);
        showCollisionText = true;
        // Cleared after the panel animates out, so the next message starts from an empty label.
        collisionText.text = "";
    }

    public void DefeatText()
    {
        StartCoroutine(defeatText());
    }
    public IEnumerator defeatText()
    {
        collisionText.text = StaticManager.Instance.GetText("Race_defeat_infoPanel");
        textAnimator.SetTrigger("Defeat");
        // Gives the "Defeat" trigger time to play before the idle defeat state is requested.
        yield return new WaitForSeconds(0.55f);
        textAnimator.SetBool("DefeatIdle", true);
    }
}
