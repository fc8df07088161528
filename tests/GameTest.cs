using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the console does, with its save in a folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

    protected GameTest()
    {
        Application.persistentDataPath = folder;
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    protected static StaticManager Manager => StaticManager.Instance;

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// A saved game in the main menu, with the given upgrades done.
    /// </summary>
    protected static void SavedGame(int ecoGems, params int[] upgrades)
    {
        Host.Start();
        Manager.NewGame();
        Manager.ecoGems = ecoGems;
        foreach (int upgrade in upgrades)
        {
            Manager.upgradesDone[upgrade] = true;
        }
        Manager.firstTimeInBiome = false;
        Manager.SaveData();
    }
}
