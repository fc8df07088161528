/*
 * Asset for one race: its objective, starting count and card sequence.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Race", menuName = "Race")]
public class Race : ScriptableObject
{
    public int objective;
    public int startingRabbits;
    public Card[] race = new Card[8];
}
