/*
 * Holds a snapshot of the manager's savable fields in a plain serializable object. It is built
 * from a StaticManager when saving, and LoadData reads it back field by field.
 */
using UnityEngine;
/// <summary>
/// Lets serializers that honor this attribute write the class.
/// </summary>
[System.Serializable]

public class StaticManagerData
{
    public int ecoGems;
    public int totalEcoGems;
    public float difficulty;
    /// <summary>
    /// The array lengths mirror StaticManager's, because copying in both directions loops up to
    /// these lengths.
    /// </summary>
    public bool[] upgradesDone = new bool[23];
    public float musicVolume;
    public float sfxVolume;
    public bool[] rabbitRaces = new bool[5];
    public bool[] foxRaces = new bool[5];
    public bool[] wolfRaces = new bool[5];
    public bool largerText;
    public bool[] collisionTextsRabbit = new bool[18];
    public bool[] collisionTextsFox = new bool[15];
    public bool[] collisionTextsWolf = new bool[15];
    public bool firstTimeInBiome;

    /// <summary>
    /// Arrays are copied element by element into this object's own arrays, so later changes to the
    /// manager do not alter a snapshot that has already been built.
    /// </summary>
    public StaticManagerData(StaticManager staticManager)
    {
        ecoGems = staticManager.ecoGems;
        totalEcoGems = staticManager.totalEcoGems;
        difficulty = staticManager.difficulty;
        musicVolume = staticManager.musicVolume;
        sfxVolume = staticManager.sfxVolume;
        largerText = staticManager.largerText;
        firstTimeInBiome = staticManager.firstTimeInBiome;
        for (int i = 1; i < upgradesDone.Length; i++)
        {
            upgradesDone[i] = staticManager.upgradesDone[i];
        }
        for (int i = 0; i < rabbitRaces.Length; i++)
        {
            rabbitRaces[i] = staticManager.rabbitRaces[i];
            foxRaces[i] = staticManager.foxRaces[i];
            wolfRaces[i] = staticManager.wolfRaces[i];
        }
        for (int i = 0; i < collisionTextsFox.Length; i++)
        {
            collisionTextsFox[i] = staticManager.collisionTextsFox[i];
            collisionTextsWolf[i] = staticManager.collisionTextsWolf[i];
        }
        for (int i = 0; i < collisionTextsRabbit.Length; i++)
        {
            collisionTextsRabbit[i] = staticManager.collisionTextsRabbit[i];
        }
    }
}
