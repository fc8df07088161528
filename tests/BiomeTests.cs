/*
 * Drives the ecosystem scene, build index 3, through the host: reaching it from the main menu, the
 * first-visit tutorial, buying upgrades with eco gems, which upgrade buttons appear once others
 * are done, where bought scenery stands and the last upgrade's ending. Four of the five tests
 * start from SavedGame, which writes a save with the given gems and upgrades and clears the
 * tutorial flag, then click Continue and Ecosystem.
 */
using UnityEngine;
using Xunit;

public class BiomeTests : GameTest
{
    /// <summary>
    /// The assertion stops the test at once if the two clicks did not reach scene 3.
    /// </summary>
    static void ToBiome(int ecoGems, params int[] upgrades)
    {
        SavedGame(ecoGems, upgrades);
        Host.Click("ContinueButton");
        Host.Click("EcosystemButton");
        Assert.Equal(3, Scene);
    }

    /// <summary>
    /// This throws a NullReferenceException when no active object has that name, because
    /// GameObject.Find returns null for inactive objects.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void FirstVisitShowsTheTutorialThenTheButtons()
    {
        Host.Start();
        // SavedGame is not used here, so firstTimeInBiome is not cleared and the tutorial is
        // expected to run.
        Manager.NewGame();
        Manager.musicVolume = 0.5f;
        Host.Click("ContinueButton");
        Host.Click("EcosystemButton");
        Assert.Equal(("BiomeMusic", 0.5f, true), (Manager.musicSource.clip.name, Manager.musicSource.volume, Manager.musicSource.isPlaying));
        Assert.Equal(Manager.GetText("Biome_Tutorial_!"), TextOf("GirlText"));
        Host.Click("NextButton");
        Assert.Equal(Manager.GetText("Biome_Tutorial_2"), TextOf("GirlText"));
        Host.Click("NextButton");
        Assert.Equal(Manager.GetText("Biome_Tutorial_3"), TextOf("GirlText"));
        Assert.False(Shown("Upgrade1"));
        Host.Click("NextButton");
        Assert.False(Shown("Girl"));
        Assert.True(Shown("Upgrade1"));
        Assert.False(Shown("Upgrade2"));
        // The flag is read back from the save file, so it must have been written to disk, not only
        // changed in memory.
        Assert.False(SaveSystem.LoadStaticManager().firstTimeInBiome);
    }

    [Fact]
    public void BuyingSpendsThePriceOnlyWhenTheBalanceCoversIt()
    {
        ToBiome(7);
        Assert.Equal("7", TextOf("EcoGems"));
        float y = At("Upgrade1").y;
        // The button's y must change within half a second, so the buttons bob over time.
        Host.Wait(0.5f);
        Assert.NotEqual(y, At("Upgrade1").y);
        Host.Click("Upgrade1");
        Assert.Equal(("Sun", Manager.GetText("Biome_Upgrade1_Description")), (TextOf("UpgradeTitle"), TextOf("UpgradeDescription")));
        Host.Click("BuyButton");
        // Seven gems less the price leave 2, so upgrade 1 costs 5 here.
        Assert.Equal((2, 1, "2"), (Manager.ecoGems, Manager.upgradeNumber, TextOf("EcoGems")));
        Assert.True(SaveSystem.LoadStaticManager().upgradesDone[1]);
        Assert.False(Shown("UpgradePanel") || Shown("Upgrade1"));
        // One frame lets the bought scenery spawn, and its clone, named after the upgrade number,
        // must stand on marker Position1.
        Host.Frames(1);
        Assert.Equal(At("Position1"), At("1(Clone)"));
        // The comment is still hidden at 2.8 seconds and shown by 3.0, so it appears in between.
        Host.Wait(2.8f);
        Assert.False(Shown("Girl"));
        Host.Wait(0.2f);
        Assert.Equal(Manager.GetText("Biome_Upgrade1_Comment"), TextOf("GirlText"));
        Host.Click("NextButton");
        Assert.False(Shown("Girl"));

        // With 2 gems left, upgrade 3 cannot be bought: gems stay the same, the upgrade is not
        // done and the panel stays open.
        Host.Click("Upgrade3");
        Host.Click("BuyButton");
        Assert.Equal(2, Manager.ecoGems);
        Assert.False(Manager.upgradesDone[3]);
        Assert.True(Shown("UpgradePanel"));
    }

    [Fact]
    public void ButtonsFollowTheirPrerequisitesAndElevenRemovesTheGrass()
    {
        // With 1 to 4 and 7 done, upgrade 8 is offered but 5 is not; buying 8 brings up 5.
        ToBiome(10, 1, 2, 3, 4, 7);
        Assert.True(Shown("Upgrade8"));
        Assert.False(Shown("Upgrade5"));
        Host.Click("Upgrade8");
        Host.Click("BuyButton");
        Assert.True(Shown("Upgrade5"));
        Assert.True(Shown("8(Clone)"));

        // With 1 to 10 done, 11 and 13 show while 12 waits for 11, and buying 11 removes upgrade
        // 8's clone.
        ToBiome(5, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
        Assert.True(Shown("8(Clone)") && Shown("Upgrade11") && Shown("Upgrade13"));
        Assert.False(Shown("Upgrade12"));
        Host.Click("Upgrade11");
        Host.Click("BuyButton");
        Assert.False(Shown("8(Clone)"));
        Assert.True(Shown("11(Clone)") && Shown("Upgrade12"));
    }

    [Fact]
    public void SceneryStandsAtItsMarkersAndTheAnimalsMove()
    {
        // Upgrade 18 is left out; after 20, only 21 is offered, not 22.
        ToBiome(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 19, 20);
        Host.Frames(1);
        Assert.Equal(At("Position30"), At("30(Clone)"));
        Assert.Equal(At("Position98"), At("98(Clone)"));
        Vector3 eagle = At("20(Clone)"), foxes = At("16(Clone)"), fishes = At("14(Clone)");
        Host.Wait(1);
        Assert.NotEqual(eagle, At("20(Clone)"));
        Assert.True(Shown("Upgrade21") && !Shown("Upgrade22"));
        Host.Wait(3);
        Assert.NotEqual(foxes, At("16(Clone)"));
        Assert.NotEqual(fishes, At("14(Clone)"));
    }

    [Fact]
    public void TheLastUpgradeEndsTheGameWithTheTotal()
    {
        SavedGame(5, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 19, 20, 21);
        // This is set after SavedGame has written the file, yet FinalEcoGems must show 123, so the
        // ending reads the value held in memory.
        Manager.totalEcoGems = 123;
        Host.Click("ContinueButton");
        Host.Click("EcosystemButton");
        Host.Click("Upgrade22");
        Host.Click("BuyButton");
        Assert.True(Manager.upgradesDone[22]);
        Assert.False(Shown("RunButton") || Shown("SettingsButton") || Shown("MenuButton") || Shown("EcoGemsCounter"));
        // The ending text is hidden at 4.8 seconds and shown by 5.0.
        Host.Wait(4.8f);
        Assert.False(Shown("Girl"));
        Host.Wait(0.2f);
        Assert.Equal((Manager.GetText("Margot_ending_1"), "123"), (TextOf("GirlText"), TextOf("FinalEcoGems")));
        Host.Click("NextButton");
        Host.Click("NextButton");
        Assert.Equal(Manager.GetText("Margot_ending_2"), TextOf("GirlText"));
        Host.Click("MenuFinal");
        // MenuFinal returns to scene 1, the scene Host.Start lands in.
        Assert.Equal(1, Scene);
    }
}
