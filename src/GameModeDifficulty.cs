using UnityEngine;

public class GameModeDifficulty : MonoBehaviour
{
    // easy and challenge mode difficulty setting
    public void Easy()
    {
        // The bigger value is easy mode and the smaller one is challenge mode.
        StaticManager.Instance.difficulty = 1.8f;
    }

    public void Challenge()
    {
        StaticManager.Instance.difficulty = 1.5f;
    }
}
