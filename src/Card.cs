/*
 * Asset holding a three-by-three grid of prefabs that ObjectManager spawns row by row.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Card", menuName = "Card")]
public class Card : ScriptableObject
{
    public GameObject[] row1 = new GameObject[3];
    public GameObject[] row2 = new GameObject[3];
    public GameObject[] row3 = new GameObject[3];
}
