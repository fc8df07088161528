/*
 * Keeps every TextMeshProUGUI under this object in step with StaticManager's larger-text setting.
 * Update checks the setting each frame, and the reduce and enlarge flags make each change apply
 * only once per switch. The recursive walks add or remove 3 points of font size and 1 point of
 * auto-size minimum and maximum.
 */
using UnityEngine;
using TMPro;

public class FontSize : MonoBehaviour
{
    /// <summary>
    /// Starts true so that the first frames with the setting off change nothing; the sizes set in
    /// the scene count as the small size.
    /// </summary>
    bool reduce = true;
    bool enlarge;

    // Update is called once per frame
    private void Update()
    {
        if (StaticManager.Instance.largerText == true)
        {
            Enlarge();
        }
        else
        {
            Reduce();
        }
    }

    private void Enlarge()
    {
        if (enlarge == false)
        {
            reduce = false;
            enlarge = true;
            EnlargeRecursive(gameObject);
        }
    }

    private void EnlargeRecursive(GameObject go)
    {
        if (go.GetComponent<TextMeshProUGUI>() != null)
        {
            go.GetComponent<TextMeshProUGUI>().fontSize += 3;
            go.GetComponent<TextMeshProUGUI>().fontSizeMin += 1;
            go.GetComponent<TextMeshProUGUI>().fontSizeMax += 1;
        }
        // GetChild also returns inactive children, so hidden texts are resized too and stay in
        // step when shown.
        int amountChildren = go.transform.childCount;
        for (int i = 0; i < amountChildren; i++)
        {
            EnlargeRecursive(go.transform.GetChild(i).gameObject);
        }
    }

    private void Reduce()
    {
        if (reduce == false)
        {
            reduce = true;
            enlarge = false;
            ReduceRecursive(gameObject);
        }
    }

    private void ReduceRecursive(GameObject go)
    {
        if (go.GetComponent<TextMeshProUGUI>() != null)
        {
            go.GetComponent<TextMeshProUGUI>().fontSize -= 3;
            go.GetComponent<TextMeshProUGUI>().fontSizeMin -= 1;
            go.GetComponent<TextMeshProUGUI>().fontSizeMax -= 1;
        }
        int amountChildren = go.transform.childCount;
        for (int i = 0; i < amountChildren; i++)
        {
            ReduceRecursive(go.transform.GetChild(i).gameObject);
        }
    }
}
