/*
 * Picks the Race for the scene and hands it to the SpawnManager's ObjectManager, which calls this
 * from Awake. The animal set follows the same upgrade test as PlayerManager: upgrade 9 without 16
 * loads the fox folders, upgrade 16 the wolf folders, otherwise the rabbit folders.
 */
using UnityEngine;

public class RaceManager : MonoBehaviour
{
    Race[] race;

    public void ChooseRace() {
        if(StaticManager.Instance.upgradesDone[9] && StaticManager.Instance.upgradesDone[16] == false) {
            // Once the fifth story race is recorded as done, races are drawn from the Random
            // folder; Random.Range excludes its upper bound, so every loaded race can be chosen.
            if(StaticManager.Instance.foxRaces[4]) {
                race = Resources.LoadAll<Race>("Fox/Races/Random");
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[Random.Range(0, race.Length)]);
            }else {
                race = Resources.LoadAll<Race>("Fox/Races/Story");
                int i;
                // Finds the first story race not yet done and uses the i-th loaded Race, so the
                // loaded order must line up with the progress array; with entries 0 and 1 done, i
                // stops at 2.
                for(i = 0; i < StaticManager.Instance.rabbitRaces.Length; i++) {
                    if(StaticManager.Instance.foxRaces[i] == false) {
                        break;
                    }
                }
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[i]);
            }
        }else if(StaticManager.Instance.upgradesDone[16]) {
            if(StaticManager.Instance.wolfRaces[4]) {
                race = Resources.LoadAll<Race>("Wolf/Races/Random");
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[Random.Range(0, race.Length)]);
            }else {
                race = Resources.LoadAll<Race>("Wolf/Races/Story");
                int i;
                for(i = 0; i < StaticManager.Instance.rabbitRaces.Length; i++) {
                    if(StaticManager.Instance.wolfRaces[i] == false) {
                        break;
                    }
                }
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[i]);
            }
        }else {
            if(StaticManager.Instance.rabbitRaces[4]) {
                race = Resources.LoadAll<Race>("Rabbits/Races/Random");
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[Random.Range(0, race.Length)]);
            }else {
                race = Resources.LoadAll<Race>("Rabbits/Races/Story");
                int i;
                for(i = 0; i < StaticManager.Instance.rabbitRaces.Length; i++) {
                    if(StaticManager.Instance.rabbitRaces[i] == false) {
                        break;
                    }
                }
                GameObject.Find("SpawnManager").GetComponent<ObjectManager>().SetRace(race[i]);
            }
        }
    }
}
