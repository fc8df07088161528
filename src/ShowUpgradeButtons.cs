/*
 * Reveals upgrade buttons as their prerequisites complete and builds the scenery of each completed
 * upgrade. Every frame, Update reads StaticManager.Instance.upgradesDone. An unfinished upgrade
 * whose prerequisites are all done gets its button shown while showButtons is true. A finished one
 * has its button hidden and its prefabs instantiated once, latched by the matching upg flag. Start
 * hides every button, clears the latches and plays the music; on a first biome visit it also
 * withholds buttons and shows the girl. ShowGirlDelayed and FinishGame start timed coroutines that
 * reveal the girl later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowUpgradeButtons : MonoBehaviour
{
    /// <summary>
    /// Buttons numbered like their upgradesDone index. There is no button, flag or block for 18, so
    /// index 18 is never read here.
    /// </summary>
    public Button upgrade1;
    public Button upgrade2;
    public Button upgrade3;
    public Button upgrade4;
    public Button upgrade5;
    public Button upgrade6;
    public Button upgrade7;
    public Button upgrade8;
    public Button upgrade9;
    public Button upgrade10;
    public Button upgrade11;
    public Button upgrade12;
    public Button upgrade13;
    public Button upgrade14;
    public Button upgrade15;
    public Button upgrade16;
    public Button upgrade17;
    public Button upgrade19;
    public Button upgrade20;
    public Button upgrade21;
    public Button upgrade22;

    /// <summary>
    /// Prefabs spawned when an upgrade completes. Upgrades 3, 6, 7, 9, 12 and 16 each spawn more
    /// than one: for example, 3 spawns object30, object31 and object32, 12 spawns object12,
    /// object98 and object99, and 16 spawns object16 and object18.
    /// </summary>
    public GameObject object1;
    public GameObject object2;
    public GameObject object30;
    public GameObject object31;
    public GameObject object32;
    public GameObject object4;
    public GameObject object5;
    public GameObject object6;
    public GameObject object62;
    public GameObject object7;
    public GameObject object71;
    public GameObject object8;
    public GameObject object9;
    public GameObject object92;
    public GameObject object93;
    public GameObject object10;
    public GameObject object11;
    public GameObject object12;
    public GameObject object98;
    public GameObject object99;
    public GameObject object13;
    public GameObject object14;
    public GameObject object15;
    public GameObject object16;
    public GameObject object18;
    public GameObject object17;
    public GameObject object19;
    public GameObject object20;
    public GameObject object21;
    public GameObject object22;

    /// <summary>
    /// The girl is shown on a first visit or after one of the delays. The other four objects are
    /// hidden by FinishGame.
    /// </summary>
    public GameObject girl;
    public GameObject runButton;
    public GameObject settingsButton;
    public GameObject mainMenuButton;
    public GameObject ecoGems;

    /// <summary>
    /// Latches that make each completed upgrade's hide-and-spawn run only once per scene load.
    /// Without them, Update would instantiate the prefabs again every frame.
    /// </summary>
    private bool upg1;
    private bool upg2;
    private bool upg3;
    private bool upg4;
    private bool upg5;
    private bool upg6;
    private bool upg7;
    private bool upg8;
    private bool upg9;
    private bool upg10;
    private bool upg11;
    private bool upg12;
    private bool upg13;
    private bool upg14;
    private bool upg15;
    private bool upg16;
    private bool upg17;
    private bool upg19;
    private bool upg20;
    private bool upg21;
    private bool upg22;

    /// <summary>
    /// While false, no new button is revealed, but a button already shown stays active because
    /// neither branch hides it. It is a public field, so it can be changed from outside this class.
    /// </summary>
    public bool showButtons;

    public AudioClip music;

    // Start is called before the first frame update
    void Start()
    {
        // All buttons start hidden; Update reveals eligible ones, at the earliest on the first
        // frame.
        upgrade1.gameObject.SetActive(false);
        upgrade2.gameObject.SetActive(false);
        upgrade3.gameObject.SetActive(false);
        upgrade4.gameObject.SetActive(false);
        upgrade5.gameObject.SetActive(false);
        upgrade6.gameObject.SetActive(false);
        upgrade7.gameObject.SetActive(false);
        upgrade8.gameObject.SetActive(false);
        upgrade9.gameObject.SetActive(false);
        upgrade10.gameObject.SetActive(false);
        upgrade11.gameObject.SetActive(false);
        upgrade12.gameObject.SetActive(false);
        upgrade13.gameObject.SetActive(false);
        upgrade14.gameObject.SetActive(false);
        upgrade15.gameObject.SetActive(false);
        upgrade16.gameObject.SetActive(false);
        upgrade17.gameObject.SetActive(false);
        upgrade19.gameObject.SetActive(false);
        upgrade20.gameObject.SetActive(false);
        upgrade21.gameObject.SetActive(false);
        upgrade22.gameObject.SetActive(false);
        // The latches start false on every scene load, so the first Update recreates the objects
        // of every upgrade already marked done in StaticManager, rebuilding the biome in one
        // frame.
        upg1 = false;
        upg2 = false;
        upg3 = false;
        upg4 = false;
        upg5 = false;
        upg6 = false;
        upg7 = false;
        upg8 = false;
        upg9 = false;
        upg10 = false;
        upg11 = false;
        upg12 = false;
        upg13 = false;
        upg14 = false;
        upg15 = false;
        upg16 = false;
        upg17 = false;
        upg19 = false;
        upg20 = false;
        upg21 = false;
        upg22 = false;
        showButtons = true;
        StaticManager.Instance.PlayMusic(music);
        // On a first visit, buttons are withheld and the girl is shown. Nothing in this class sets
        // showButtons back to true.
        if (StaticManager.Instance.firstTimeInBiome == true)
        {
            showButtons = false;
            girl.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every block follows one pattern. The if shows the button while the upgrade is not done,
        // all its prerequisites are done and showButtons is true. The else-if fires once when the
        // upgrade becomes done. Upgrade 1 has no prerequisite. Example: with 1 done and 2 and 3
        // not, the first frame hides button 1, spawns object1, and shows buttons 2 and 3.
        if (StaticManager.Instance.upgradesDone[1] == false && showButtons == true)
        {
            upgrade1.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[1] == true && upg1 == false)
        {
            upgrade1.gameObject.SetActive(false);
            // Spawned at this object's position with no rotation, like every prefab in this
            // method.
            Instantiate(object1, transform.position, Quaternion.identity);
            
            upg1 = true;
        }

        // Upgrades 2 and 3 both open as soon as 1 is done, forming two parallel branches.
        if (StaticManager.Instance.upgradesDone[2] == false && StaticManager.Instance.upgradesDone[1] == true && showButtons == true)
        {
            upgrade2.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[2] == true && upg2 == false)
        {
            upgrade2.gameObject.SetActive(false);
            Instantiate(object2, transform.position, Quaternion.identity);
           
            upg2 = true;
        }

        if (StaticManager.Instance.upgradesDone[3] == false && StaticManager.Instance.upgradesDone[1] == true && showButtons == true)
        {
            upgrade3.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[3] == true && upg3 == false)
        {
            upgrade3.gameObject.SetActive(false);
            Instantiate(object30, transform.position, Quaternion.identity);
            Instantiate(object31, transform.position, Quaternion.identity);
            Instantiate(object32, transform.position, Quaternion.identity);
            upg3 = true;
        }

        // Upgrade 4 joins the two branches from 1: both 2 and 3 must be done.
        if (StaticManager.Instance.upgradesDone[4] == false && StaticManager.Instance.upgradesDone[2] == true && StaticManager.Instance.upgradesDone[3] == true && showButtons == true)
        {
            upgrade4.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[4] == true && upg4 == false)
        {
            upgrade4.gameObject.SetActive(false);
            Instantiate(object4, transform.position, Quaternion.identity);
            
            upg4 = true;
        }

        // Upgrade 5 depends on 7 and 8, whose blocks come later. The if conditions read only
        // upgradesDone and showButtons, so block order does not change which buttons show.
        if (StaticManager.Instance.upgradesDone[5] == false && StaticManager.Instance.upgradesDone[7] == true && StaticManager.Instance.upgradesDone[8] == true && showButtons == true)
        {
            upgrade5.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[5] == true && upg5 == false)
        {
            upgrade5.gameObject.SetActive(false);
            Instantiate(object5, transform.position, Quaternion.identity);
            
            upg5 = true;
        }

        if (StaticManager.Instance.upgradesDone[6] == false && StaticManager.Instance.upgradesDone[5] == true && showButtons == true)
        {
            upgrade6.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[6] == true && upg6 == false)
        {
            upgrade6.gameObject.SetActive(false);
            Instantiate(object6, transform.position, Quaternion.identity);
            Instantiate(object62, transform.position, Quaternion.identity);
            upg6 = true;
        }

        // Upgrades 7 and 8 both open once 4 is done, and 5 needs both. The chain therefore runs 4,
        // then 7 and 8, then 5, 6 and 9.
        if (StaticManager.Instance.upgradesDone[7] == false && StaticManager.Instance.upgradesDone[4] == true && showButtons == true)
        {
            upgrade7.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[7] == true && upg7 == false)
        {
            upgrade7.gameObject.SetActive(false);
            Instantiate(object7, transform.position, Quaternion.identity);
            Instantiate(object71, transform.position, Quaternion.identity);
            upg7 = true;
        }

        if (StaticManager.Instance.upgradesDone[8] == false && StaticManager.Instance.upgradesDone[4] == true && showButtons == true)
        {
            upgrade8.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[8] == true && upg8 == false)
        {
            upgrade8.gameObject.SetActive(false);
            Instantiate(object8, transform.position, Quaternion.identity);
            
            upg8 = true;
        }

        if (StaticManager.Instance.upgradesDone[9] == false && StaticManager.Instance.upgradesDone[6] == true && showButtons == true)
        {
            upgrade9.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[9] == true && upg9 == false)
        {
            upgrade9.gameObject.SetActive(false);
            Instantiate(object9, transform.position, Quaternion.identity);
            Instantiate(object92, transform.position, Quaternion.identity);
            Instantiate(object93, transform.position, Quaternion.identity);
            upg9 = true;
        }

        // Upgrade 9 splits into 10 and 11. Then 10 leads to 13 and 15, 11 leads to 12 and 14, and
        // 16 joins 14 and 15.
        if (StaticManager.Instance.upgradesDone[10] == false && StaticManager.Instance.upgradesDone[9] == true && showButtons == true)
        {
            upgrade10.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[10] == true && upg10 == false)
        {
            upgrade10.gameObject.SetActive(false);
            Instantiate(object10, transform.position, Quaternion.identity);
            
            upg10 = true;
        }

        if (StaticManager.Instance.upgradesDone[11] == false && StaticManager.Instance.upgradesDone[9] == true && showButtons == true)
        {
            upgrade11.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[11] == true && upg11 == false)
        {
            upgrade11.gameObject.SetActive(false);
            // Removes the object named "8(Clone)", the name Unity gives the first instance of a
            // prefab called 8, before spawning upgrade 11's object. This block runs after upgrade
            // 8's within the same Update. So on a scene load with both done, the clone spawned
            // earlier in this frame already exists to be removed.
            Destroy(GameObject.Find("8(Clone)"));
            Instantiate(object11, transform.position, Quaternion.identity);
            upg11 = true;
        }

        if (StaticManager.Instance.upgradesDone[12] == false && StaticManager.Instance.upgradesDone[11] == true && showButtons == true)
        {
            upgrade12.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[12] == true && upg12 == false)
        {
            upgrade12.gameObject.SetActive(false);
            Instantiate(object12, transform.position, Quaternion.identity);
            Instantiate(object98, transform.position, Quaternion.identity);
            Instantiate(object99, transform.position, Quaternion.identity);
            upg12 = true;
        }

        if (StaticManager.Instance.upgradesDone[13] == false && StaticManager.Instance.upgradesDone[10] == true && showButtons == true)
        {
            upgrade13.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[13] == true && upg13 == false)
        {
            upgrade13.gameObject.SetActive(false);
            Instantiate(object13, transform.position, Quaternion.identity);
            
            upg13 = true;
        }

        if (StaticManager.Instance.upgradesDone[14] == false && StaticManager.Instance.upgradesDone[12] == true && showButtons == true)
        {
            upgrade14.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[14] == true && upg14 == false)
        {
            upgrade14.gameObject.SetActive(false);
            Instantiate(object14, transform.position, Quaternion.identity);
            
            upg14 = true;
        }

        if (StaticManager.Instance.upgradesDone[15] == false && StaticManager.Instance.upgradesDone[13] == true && showButtons == true)
        {
            upgrade15.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[15] == true && upg15 == false)
        {
            upgrade15.gameObject.SetActive(false);
            Instantiate(object15, transform.position, Quaternion.identity);
            
            upg15 = true;
        }

        // Upgrade 16 joins the two branches from 9: both 14 and 15 must be done.
        if (StaticManager.Instance.upgradesDone[16] == false && StaticManager.Instance.upgradesDone[15] == true && StaticManager.Instance.upgradesDone[14] == true && showButtons == true)
        {
            upgrade16.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[16] == true && upg16 == false)
        {
            upgrade16.gameObject.SetActive(false);
            Instantiate(object16, transform.position, Quaternion.identity);
            Instantiate(object18, transform.position, Quaternion.identity);
            upg16 = true;
        }

        if (StaticManager.Instance.upgradesDone[17] == false && StaticManager.Instance.upgradesDone[16] == true && showButtons == true)
        {
            upgrade17.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[17] == true && upg17 == false)
        {
            upgrade17.gameObject.SetActive(false);
            Instantiate(object17, transform.position, Quaternion.identity);
            
            upg17 = true;
        }

        // Upgrades 19 and 21 both open once 17 is done, and 20 follows 19.
        if (StaticManager.Instance.upgradesDone[19] == false && StaticManager.Instance.upgradesDone[17] == true && showButtons == true)
        {
            upgrade19.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[19] == true && upg19 == false)
        {
            upgrade19.gameObject.SetActive(false);
            Instantiate(object19, transform.position, Quaternion.identity);
            upg19 = true;
        }

        if (StaticManager.Instance.upgradesDone[20] == false && StaticManager.Instance.upgradesDone[19] == true && showButtons == true)
        {
            upgrade20.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[20] == true && upg20 == false)
        {
            upgrade20.gameObject.SetActive(false);
            Instantiate(object20, transform.position, Quaternion.identity);
            
            upg20 = true;
        }

        if (StaticManager.Instance.upgradesDone[21] == false && StaticManager.Instance.upgradesDone[17] == true && showButtons == true)
        {
            upgrade21.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[21] == true && upg21 == false)
        {
            upgrade21.gameObject.SetActive(false);
            Instantiate(object21, transform.position, Quaternion.identity);
            
            upg21 = true;
        }

        // Final join: both 20 and 21 must be done. Indices up to 22 are read, so upgradesDone
        // needs at least 23 entries.
        if (StaticManager.Instance.upgradesDone[22] == false && StaticManager.Instance.upgradesDone[20] == true && StaticManager.Instance.upgradesDone[21] == true && showButtons == true)
        {
            upgrade22.gameObject.SetActive(true);
        }
        else if (StaticManager.Instance.upgradesDone[22] == true && upg22 == false)
        {
            upgrade22.gameObject.SetActive(false);
            Instantiate(object22, transform.position, Quaternion.identity);
            
            upg22 = true;
        }
    }

    /// <summary>
    /// Public entry point that shows the girl three seconds after the call. The coroutine stops if
    /// this object is deactivated or destroyed first.
    /// </summary>
    public void ShowGirlDelayed()
    {
        StartCoroutine(ShowGirlDelayedCoroutine());
    }

    IEnumerator ShowGirlDelayedCoroutine()
    {
        yield return new WaitForSeconds(3.0f);
        girl.SetActive(true);
    }

    /// <summary>
    /// Public entry point that hides the run, settings, main-menu and eco-gem objects immediately,
    /// then shows the girl five seconds later.
    /// </summary>
    public void FinishGame()
    {
        StartCoroutine(FinishGameCoroutine());
    }

    IEnumerator FinishGameCoroutine()
    {
        runButton.SetActive(false);
        settingsButton.SetActive(false);
        mainMenuButton.SetActive(false);
        ecoGems.SetActive(false);
        yield return new WaitForSeconds(5.0f);
        girl.SetActive(true);
    }
}
