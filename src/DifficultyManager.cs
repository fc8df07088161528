/*
 * Drives the difficulty screen by showing one checked and one unchecked indicator per mode. It
 * stores the chosen value in StaticManager.Instance.difficulty, which ObjectManager waits in
 * seconds between spawns.
 */
using UnityEngine;

public class DifficultyManager : MonoBehaviour
{
    public GameObject casualChecked, casualUnchecked, challengeChecked, challengeUnchecked;

    // Start is called before the first frame update
    void Start()
    {
        // This is an exact float match, so only the value Casual writes selects casual on load;
        // any other stored value falls back to Challenge.
        if(StaticManager.Instance.difficulty == 1.8f) {
            Casual();
        }else {
            Challenge();
        }
    }

    public void Casual() {
        casualChecked.gameObject.SetActive(true);
        casualUnchecked.gameObject.SetActive(false);
        challengeChecked.gameObject.SetActive(false);
        challengeUnchecked.gameObject.SetActive(true);
        // ObjectManager waits this many seconds per spawn step, so 1.8 paces the race slower than
        // Challenge's 1.5.
        StaticManager.Instance.difficulty = 1.8f;
    }

    public void Challenge() {
        casualChecked.gameObject.SetActive(false);
        casualUnchecked.gameObject.SetActive(true);
        challengeChecked.gameObject.SetActive(true);
        challengeUnchecked.gameObject.SetActive(false);
        StaticManager.Instance.difficulty = 1.5f;
    }
}
