/*
 * Spawns one player prefab here: index 1 when upgrade 9 is done but 16 is not, index 2 once
 * upgrade 16 is done, otherwise index 0.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public GameObject[] playerPrefabs = new GameObject[3];

    void Start()
    {
        if(StaticManager.Instance.upgradesDone[9] && StaticManager.Instance.upgradesDone[16] == false) {
            Instantiate(playerPrefabs[1], gameObject.transform.position, Quaternion.identity);
        }else if(StaticManager.Instance.upgradesDone[16]) {
            Instantiate(playerPrefabs[2], gameObject.transform.position, Quaternion.identity);
        }else {
            Instantiate(playerPrefabs[0], gameObject.transform.position, Quaternion.identity);
        }
    }
}
