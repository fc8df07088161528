/*
 * Drives the race, scene 5, loaded straight from a saved game: the countdown, lane moves by key
 * and swipe, what spawns, scoring, pausing through settings, and the victory and defeat panels.
 * The done upgrades choose which animal runs, and its earlier races choose which progress entry is
 * marked. Timings are checked with Host.Wait, so the tests follow the race's fixed schedule of
 * seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// This is null once the rabbit is destroyed, or when another animal runs.
    /// </summary>
    static GameObject Player => GameObject.Find("RabbitPlayer(Clone)");

    static float X => Player.transform.position.x;

    /// <summary>
    /// The race scene loaded from a saved game, its first frame run.
    /// </summary>
    static void StartRace(bool textsSeen, params int[] upgrades)
    {
        // When textsSeen is false, all 18 rabbit collision texts stay unseen, so a first carrot
        // shows its text and pauses the race, as the first test expects.
        SavedGame(0, upgrades);
        for (int i = 0; i < 18; i++)
        {
            Manager.collisionTextsRabbit[i] = textsSeen;
        }
        SceneManager.LoadScene(5);
        Host.Frames(2);
    }

    [Fact]
    public void RaceCountsDownSpawnsAndMovesThePlayerByKeyAndSwipe()
    {
        StartRace(false);
        // Ready? shows at once, 3 is shown at 1 second and GO!!! at 4 seconds.
        Assert.Equal(("RaceMusic", "Ready?"), (Manager.musicSource.clip.name, TextOf("CountdownText")));
        Host.Wait(1);
        Assert.Equal("3", TextOf("CountdownText"));
        Host.Wait(3);
        Assert.Equal("GO!!!", TextOf("CountdownText"));
        // The lanes are -4, 0 and 4, and moves stop at the edge: A and LeftArrow go 0 to -4 to -4,
        // two right swipes and D go -4 to 0 to 4 to 4, and two left swipes return to -4.
        Host.Key(KeyCode.A);
        Host.Key(KeyCode.LeftArrow);
        Assert.Equal(-4, X);
        Host.Swipe("right");
        Host.Swipe("right");
        Host.Key(KeyCode.D);
        Assert.Equal(4, X);
        Host.Swipe("left");
        Host.Swipe("left");
        Assert.Equal(-4, X);

        // The countdown is gone and the Girl leaves 1.1 seconds after GO, and the first rock
        // appears within 0.4 seconds more.
        Host.Wait(1.1f);
        Assert.False(Shown("CountdownText"));
        Assert.Equal("Exit", Find<Animator>("Girl").lastTrigger);
        Assert.False(Shown("Rock(Clone)"));
        Host.Wait(0.4f);
        Assert.True(Shown("Rock(Clone)"));
        Host.Wait(1.45f);
        // After the up swipe, y is above 1 and D leaves x at -4, so lane moves are ignored in the
        // air.
        Host.Swipe("up");
        Host.Key(KeyCode.D);
        Assert.True(Player.transform.position.y > 1);
        Assert.Equal(-4, X);
        Host.Wait(1.5f);
        Assert.False(Shown("Rock(Clone)"));
        Assert.Equal(2, RabbitController.score);
        // Back on the ground, D works again and moves from -4 to 0.
        Host.Key(KeyCode.D);
        Assert.Equal(0, X);

        // At score 3, Family2 shows, the score and objective animators get Beat, and one of the
        // three carrot texts is shown.
        Host.Wait(0.8f);
        Assert.Equal(3, RabbitController.score);
        Assert.True(Shown("Family2"));
        Assert.True(Find<Animator>("Score").GetBool("Beat") && Find<Animator>("Objective").GetBool("Beat"));
        Assert.Contains(TextOf("CollisionText"), new[] { 1, 2, 3 }.Select(i => Manager.GetText("Rabbit_carrot_" + i)));
        // Time is stopped at 0.9 and 6.7 seconds after the text and running again by 7.1.
        Host.Wait(0.9f);
        Assert.Equal(0f, Time.timeScale);
        Host.Wait(5.8f);
        Assert.Equal(0f, Time.timeScale);
        Host.Wait(0.4f);
        Assert.Equal(1f, Time.timeScale);
        Host.Key(KeyCode.D);
        Host.Wait(2);
        Assert.Equal(("1", 1), (TextOf("EcoGems"), Manager.ecoGems));
    }

    [Fact]
    public void RaceFollowsTheAnimalAndItsProgressAndCompleteRaceMarksIt()
    {
        // Upgrade 9 brings the fox; with fox race 0 done, CompleteRace marks index 1.
        StartRace(true, 9);
        Manager.foxRaces[0] = true;
        SceneManager.LoadScene(5);
        Host.Frames(2);
        Assert.NotNull(GameObject.Find("FoxPlayer(Clone)"));
        Assert.Equal("Fox", Find<UnityEngine.UI.Image>("Animal").sprite.name);
        GameObject.Find("SpawnManager").GetComponent<ObjectManager>().CompleteRace();
        Assert.Equal(new[] { true, true, false, false, false }, Manager.foxRaces);

        // Upgrade 16 switches to the wolf, and its race 0 is marked.
        Manager.upgradesDone[16] = true;
        SceneManager.LoadScene(5);
        Host.Frames(2);
        Assert.NotNull(GameObject.Find("WolfPlayer(Clone)"));
        GameObject.Find("SpawnManager").GetComponent<ObjectManager>().CompleteRace();
        Assert.Equal(new[] { true, false, false, false, false }, Manager.wolfRaces);

        // With rabbit races 0 and 1 done, race 2 is marked and a rock still spawns within 6
        // seconds.
        StartRace(true);
        Manager.rabbitRaces[0] = Manager.rabbitRaces[1] = true;
        SceneManager.LoadScene(5);
        Host.Frames(2);
        GameObject.Find("SpawnManager").GetComponent<ObjectManager>().CompleteRace();
        Assert.Equal(new[] { true, true, true, false, false }, Manager.rabbitRaces);
        Host.Wait(6);
        Assert.True(Shown("Rock(Clone)"));

        // With all but race 2 done, a log is shown within 6 seconds.
        Manager.rabbitRaces[3] = Manager.rabbitRaces[4] = true;
        SceneManager.LoadScene(5);
        Host.Frames(2);
        Host.Wait(6);
        Assert.True(Shown("Log(Clone)"));
    }

    [Fact]
    public void RaceSettingsPauseTheRaceAndReturnResumesIt()
    {
        StartRace(true);
        // Settings stops time, so the key does not move the player and the countdown stays at
        // Ready? through 10 seconds; closing settings restores both.
        Host.Click("SettingsButton");
        Assert.Equal(0f, Time.timeScale);
        Host.Key(KeyCode.A);
        Assert.Equal(0, X);
        Host.Wait(10);
        Assert.Equal("Ready?", TextOf("CountdownText"));
        Host.Click("CloseSettings");
        Assert.Equal(1f, Time.timeScale);
        Host.Key(KeyCode.A);
        Assert.Equal(-4, X);
    }

    [Fact]
    public void VictoryWhenTheScoreMeetsTheObjectiveAtTheFinish()
    {
        StartRace(true);
        // Three carrots by 11 seconds meet the objective of 3.
        Host.Wait(11);
        Assert.Equal(3, RabbitController.score);
        Assert.Equal(1f, Time.timeScale);
        // By 24 seconds the win is saved but the panel waits until 25, and the button stays
        // disabled until 3 seconds later, when the bonus has raised gems from 0 to 5.
        Host.Wait(13);
        Assert.False(Shown("Victory"));
        Assert.True(Manager.rabbitRaces[0]);
        Assert.True(SaveSystem.LoadStaticManager().rabbitRaces[0]);
        Host.Wait(1);
        Assert.True(Shown("Victory"));
        Assert.False(Find<UnityEngine.UI.Button>("VictoryContinue").interactable);
        Host.Wait(3);
        Assert.Equal(("+5", "3", "3"), (TextOf("VictoryBonus"), TextOf("VictoryScore"), TextOf("VictoryObjective")));
        Assert.True(Find<ParticleSystem>("Firework4").isPlaying);
        Assert.Equal(5, Manager.ecoGems);
        Host.Click("VictoryContinue");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void AnotherScoreAtTheFinishShowsTheDefeatPanelLater()
    {
        StartRace(true);
        // Moving right at once leaves the score at 1 against an objective of 3.
        Host.Key(KeyCode.D);
        // The race ends by 23.2 seconds, but the Defeat panel appears only by 24.7; the player
        // remains and the race is not marked won.
        Host.Wait(23.2f);
        Assert.True(ObjectManager.gameFinished);
        Assert.False(Shown("Defeat"));
        Host.Wait(1.5f);
        Assert.True(Shown("Defeat"));
        Assert.Equal(("1", "3", "1"), (TextOf("DefeatScore"), TextOf("DefeatObjective"), TextOf("DefeatEcoGems")));
        Assert.Equal(6, Manager.ecoGems);
        Assert.NotNull(Player);
        Assert.False(Manager.rabbitRaces[0]);
        Host.Wait(2.5f);
        Host.Click("DefeatContinue");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void AScoreOfZeroEndsTheRaceAtOnce()
    {
        StartRace(true);
        // Moving left at once leaves score 1 at 12 seconds.
        Host.Key(KeyCode.A);
        Host.Wait(12);
        Assert.Equal(1, RabbitController.score);
        // The loop steps one frame at a time, at most 300, until the score reaches 0, and checks
        // that no panel shows before then.
        for (int frame = 0; frame < 300 && RabbitController.score > 0; frame++)
        {
            Assert.False(Shown("Defeat"));
            Host.Frames(1);
        }
        // One more frame brings the Defeat panel, removes the player and shows the defeat info
        // text.
        Host.Frames(1);
        Assert.True(Shown("Defeat"));
        Assert.Null(Player);
        Assert.True(ObjectManager.gameFinished);
        Assert.Equal(Manager.GetText("Race_defeat_infoPanel"), TextOf("CollisionText"));
        Assert.Equal(("0", 1), (TextOf("DefeatScore"), Manager.ecoGems));
    }
}
