/*
 * Checks start-up. Host.Start lands in scene 1 with one StaticManager that keeps its state when
 * boot scene 0 loads again. Values written by SaveData come back on a later start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootMakesOneManagerThatSurvivesAndASecondCopyLeavesItAlone()
    {
        Host.Start();
        StaticManager first = Manager;
        Assert.Equal(1, Scene);
        first.ecoGems = 7;
        first.upgradesDone[3] = true;

        // Loading scene 0 again repeats the boot, and two frames let the new copy act.
        SceneManager.LoadScene(0);
        Host.Frames(2);

        Assert.Same(first, Manager);
        Assert.Equal(7, first.ecoGems);
        Assert.True(first.upgradesDone[3]);
        // The second StaticManager object keeps its AudioSource but loses its StaticManager
        // component, while the first stays Instance with its values.
        GameObject copy = Engine.Objects.Last(o => o.name == "StaticManager");
        Assert.NotSame(first.gameObject, copy);
        Assert.Null(copy.GetComponent<StaticManager>());
        Assert.NotNull(copy.GetComponent<AudioSource>());
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void SaveIsReadBackOnTheNextStart()
    {
        Host.Start();
        StaticManager saved = Manager;
        Assert.False(saved.savedGame);
        // The -4 call lowers ecoGems to 6, but totalEcoGems stays at 10.
        saved.UseEcoGems(10);
        saved.UseEcoGems(-4);
        Assert.Equal(6, saved.ecoGems);
        Assert.Equal(10, saved.totalEcoGems);
        saved.difficulty = 1.5f;
        saved.musicVolume = 0.25f;
        saved.sfxVolume = 0.5f;
        saved.largerText = true;
        saved.firstTimeInBiome = false;
        saved.upgradesDone[22] = true;
        saved.rabbitRaces[4] = true;
        saved.foxRaces[1] = true;
        saved.wolfRaces[0] = true;
        saved.collisionTextsRabbit[17] = true;
        saved.collisionTextsFox[3] = true;
        saved.collisionTextsWolf[14] = true;
        saved.SaveData();
        // The save is EcoRun.tg in this test's own folder.
        Assert.True(File.Exists(Path.Combine(folder, "EcoRun.tg")));

        // A new start builds a new manager that must read that file, so savedGame turns true and
        // each field matches.
        Host.Start();

        StaticManager loaded = Manager;
        Assert.NotSame(saved, loaded);
        Assert.True(loaded.savedGame);
        Assert.Equal((6, 10, 1.5f, 0.25f, 0.5f), (loaded.ecoGems, loaded.totalEcoGems, loaded.difficulty, loaded.musicVolume, loaded.sfxVolume));
        Assert.True(loaded.largerText);
        Assert.False(loaded.firstTimeInBiome);
        Assert.Equal(saved.upgradesDone, loaded.upgradesDone);
        Assert.Equal(saved.rabbitRaces, loaded.rabbitRaces);
        Assert.Equal(saved.foxRaces, loaded.foxRaces);
        Assert.Equal(saved.wolfRaces, loaded.wolfRaces);
        Assert.Equal(saved.collisionTextsRabbit, loaded.collisionTextsRabbit);
        Assert.Equal(saved.collisionTextsFox, loaded.collisionTextsFox);
        Assert.Equal(saved.collisionTextsWolf, loaded.collisionTextsWolf);
    }
}
