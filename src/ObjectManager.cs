/*
 * Runs one race. A coroutine walks the chosen Race's cards and instantiates each card's prefabs
 * lane by lane, pointing every clone at a lane target. RaceManager supplies the Race through
 * SetRace during Awake, before Start launches the coroutine. When the cards run out, or StopRace
 * is called, the static gameFinished flag ends the race for the player controller; CompleteRace
 * records a finished story race in StaticManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectManager : MonoBehaviour
{
    /// <summary>
    /// Clones use indices 0–2 normally and 3–5 when on layer 6, so at least six entries are needed.
    /// </summary>
    public GameObject[] laneDirections;
    private Vector3[] offset = new Vector3[3];
    Race race;
    /// <summary>
    /// Static, so it survives scene reloads; Start resets it.
    /// </summary>
    public static bool gameFinished;
    float difficulty;
    Coroutine spawnRace;

    void Awake() {
        // Runs in Awake so race is assigned before Start passes it to SpawnRace.
        gameObject.GetComponent<RaceManager>().ChooseRace();
    }

    void Start()
    {
        gameFinished = false;
        offset[0] = new Vector3(-1.5f, -2.5f, 0);
        offset[1] = new Vector3(0, -2.5f, 0);
        offset[2] = new Vector3(1.5f, -2.5f, 0);
        // The coroutine first waits 4 seconds, so difficulty, set on the next line, is ready
        // before it is read.
        spawnRace = StartCoroutine(SpawnRace(race));
        difficulty = StaticManager.Instance.difficulty;
    }

    IEnumerator SpawnRace(Race race) {
        yield return new WaitForSeconds(4);
        // Cards are consumed from the last index down to 0.
        for(int i = race.race.Length - 1; i >= 0; i--) {
            for(int j = 0; j < 3; j++) {
                // Row 1 pauses before each lane, while rows 2 and 3 pause once and spawn their
                // lanes together: five pauses per card, so 7.5 seconds at difficulty 1.5.
                yield return new WaitForSeconds(difficulty);
                if(race.race[i].row1[j] != null) {
                    GameObject objClone = (Instantiate(race.race[i].row1[j], transform.position + offset[j], Quaternion.identity));
                    if(objClone.layer == 6) {
                        objClone.GetComponent<Object>().SetObjective(laneDirections[j + 3]);
                    }else {
		                objClone.GetComponent<Object>().SetObjective(laneDirections[j]);
                    }
                }
            }
            yield return new WaitForSeconds(difficulty);
            for(int j = 0; j < 3; j++) {
                if(race.race[i].row2[j] != null) {
                    GameObject objClone = (Instantiate(race.race[i].row2[j], transform.position + offset[j], Quaternion.identity));
                    if(objClone.layer == 6) {
                        objClone.GetComponent<Object>().SetObjective(laneDirections[j + 3]);
                    }else {
		                objClone.GetComponent<Object>().SetObjective(laneDirections[j]);
                    }
                }
            }
            yield return new WaitForSeconds(difficulty);
            for(int j = 0; j < 3; j++) {
                if(race.race[i].row3[j] != null) {
                    // A finish line spawns at this object's own position, with no lane offset and
                    // no objective.
                    if(race.race[i].row3[j].name.Contains("FinishLine")) {
                        Instantiate(race.race[i].row3[j], transform.position, Quaternion.identity);
                    }else {
                        GameObject objClone = (Instantiate(race.race[i].row3[j], transform.position + offset[j], Quaternion.identity));
                        if(objClone.layer == 6) {
                            objClone.GetComponent<Object>().SetObjective(laneDirections[j + 3]);
                        }else {
                            objClone.GetComponent<Object>().SetObjective(laneDirections[j]);
                        }
                    }
                }
            }
        }
        // One second after the last card, the race is marked finished and side spawns stop.
        yield return new WaitForSeconds(1);
        gameFinished = true;
        gameObject.GetComponent<MiscellaneousManager>().StopSpawn();
    }

    public int GetObjective() {
        return race.objective;
    }

    public int GetStartingRabbits() {
        return race.startingRabbits;
    }

    public void StopRace() {
        Debug.Log("llame");
        gameFinished = true;
        StopCoroutine(spawnRace);
        StopAllCoroutines();
    }

    public void SetRace(Race race) {
        this.race = race;
    }

    public void CompleteRace() {
        // Only assets whose name contains "Race" count. The name must end in a digit of 1 or more;
        // for example, a name ending in 3 marks index 2 as done.
        if(race.name.Contains("Race")) {
            int i;
            if(StaticManager.Instance.upgradesDone[9] && StaticManager.Instance.upgradesDone[16] == false) {
                i = (int) char.GetNumericValue(race.name[race.name.Length - 1]);
                StaticManager.Instance.foxRaces[i - 1] = true; 
            }else if(StaticManager.Instance.upgradesDone[16]) {
                i = (int) char.GetNumericValue(race.name[race.name.Length - 1]);
                StaticManager.Instance.wolfRaces[i - 1] = true;
            }else {
                i = (int) char.GetNumericValue(race.name[race.name.Length - 1]);
                StaticManager.Instance.rabbitRaces[i - 1] = true;
            }
        }
    }
}
