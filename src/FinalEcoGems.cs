using UnityEngine;
using TMPro;

public class FinalEcoGems : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Reads the total once, at Start. Later changes to totalEcoGems are not shown.
        gameObject.GetComponent<TextMeshProUGUI>().text = StaticManager.Instance.totalEcoGems.ToString();
    }
}
