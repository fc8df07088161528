using UnityEngine;

/// <summary>
/// Button relay: the parent object must hold the DifficultyManager.
/// </summary>
public class ChooseDifficulty : MonoBehaviour
{

    DifficultyManager difficultyManager;

    // Start is called before the first frame update
    void Start()
    {
        difficultyManager = gameObject.transform.parent.GetComponent<DifficultyManager>();
    }

    public void Casual() {
        difficultyManager.Casual();
    }

    public void Challenge() {
        difficultyManager.Challenge();
    }
}
