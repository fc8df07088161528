/*
 * Shows and hides a settings canvas; the race variants also pause or resume time and lock or
 * unlock the spawned player controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{    
    public Canvas settings;
    public void OpenSettings() {
        settings.gameObject.SetActive(true);
    }
    
    public void CloseSettings() {
        settings.gameObject.SetActive(false);
    }

    public void ReturnToRace() {
        settings.gameObject.SetActive(false);
        Time.timeScale = 1;
        // Uses the same upgrade test as PlayerManager, so the flag reaches whichever controller
        // type was spawned.
        if(StaticManager.Instance.upgradesDone[9] && StaticManager.Instance.upgradesDone[16] == false) {
            FoxController.canMove = true;
        }else if(StaticManager.Instance.upgradesDone[16]) {
            WolfController.canMove = true;
        }else {
            RabbitController.canMove = true;
        }
    }

    public void RaceSettings() {
        settings.gameObject.SetActive(true);
        // timeScale 0 halts scaled time, including physics and WaitForSeconds in spawn coroutines;
        // Update still runs, so canMove also blocks input.
        Time.timeScale = 0;
        if(StaticManager.Instance.upgradesDone[9] && StaticManager.Instance.upgradesDone[16] == false) {
            FoxController.canMove = false;
        }else if(StaticManager.Instance.upgradesDone[16]) {
            WolfController.canMove = false;
        }else {
            RabbitController.canMove = false;
        }
    }
}
