/*
 * On start, snaps this object onto a marker named Position plus its name's first character when
 * the name is 8 long, else its first two.
 */
using UnityEngine;

public class BiomeObject : MonoBehaviour
{
    private GameObject pos;
    // Start is called before the first frame update
    void Start()
    {
        if (gameObject.name.Length == 8)
        {
            pos = GameObject.Find("Position" + gameObject.name[0]);
        }
        else
        {
            pos = GameObject.Find("Position" + gameObject.name[0] + gameObject.name[1]);
        }
        gameObject.transform.position = pos.transform.position;
    }
}
