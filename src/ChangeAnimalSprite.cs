using UnityEngine;
using UnityEngine.UI;

public class ChangeAnimalSprite : MonoBehaviour
{
    public Sprite fox;
    public Sprite wolf;
    // if the player owns the fox's upgrade, the image which refers to the animal
    // in the Race will be the fox or the wolf, if the player does not own any of them, the sprite will be the rabbit's
    void Start()
    {
        // With no fox or wolf upgrade, the sprite set in the scene, the rabbit, stays.
        if (StaticManager.Instance.upgradesDone[9] && !StaticManager.Instance.upgradesDone[16])
        {
            gameObject.GetComponent<Image>().sprite = fox;
        }
        else if (StaticManager.Instance.upgradesDone[16])
        {
            gameObject.GetComponent<Image>().sprite = wolf;
        }
    }
}
