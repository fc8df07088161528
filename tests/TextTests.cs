/*
 * Drives the game through Host clicks, waits and frame steps, and checks the dialogue it shows:
 * text typed word by word with a blip sound, the intro's click-driven pages ending in difficulty
 * buttons, and the race tutorial's texts, panels and girl animations. The later checks in each
 * test rely on the exact times waited before them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TextTests : GameTest
{
    /// <summary>
    /// Starts the game and confirms a new game, which leads to the intro dialogue.
    /// </summary>
    static void ToIntro()
    {
        Host.Start();
        Host.Click("NewGameButton");
        Host.Click("NewGameYes");
    }

    [Fact]
    public void TextsAppearWordByWordAndAClickShowsThemWhole()
    {
        ToIntro();
        Assert.Equal("Hello again! I count on you to develop this ecosystem. As you can see, it is almost empty now.", Manager.GetText("Biome_Tutorial_!"));
        // After 2.1 seconds only the first word shows, and 0.1 seconds more adds the next.
        Host.Wait(2.1f);
        Assert.Equal("Hi! ", TextOf("DialogueText"));
        Assert.StartsWith("Blip", Manager.sfxSource.lastOneShot.name);
        Host.Wait(0.1f);
        Assert.Equal("Hi! How ", TextOf("DialogueText"));
        // A click while a text is still typing shows it whole, without the trailing space that
        // timed typing leaves.
        Host.Click();
        Assert.Equal(Manager.GetText("Intro_presentation_1"), TextOf("DialogueText"));
    }

    [Fact]
    public void IntroAdvancesByClickThenShowsTheDifficultyButtons()
    {
        ToIntro();
        // The dialogue opens between 1.4 and 1.6 seconds after the intro starts.
        Host.Wait(1.4f);
        Assert.False(Shown("Dialogue"));
        Host.Wait(0.2f);
        Assert.True(Shown("Dialogue"));
        Host.Click();
        Host.Wait(3);
        // Opening and closing settings must not count as a click on the dialogue.
        Host.Click("SettingsButton");
        Host.Click("CloseSettings");
        Assert.Equal(Manager.GetText("Intro_presentation_1") + " ", TextOf("DialogueText"));
        foreach (string key in new[] { "Intro_presentation_2", "GameMode_text_1", "GameMode_text_2" })
        {
            Assert.False(Shown("DifficultyButtons"));
            // The first click moves to the next page and the second shows it whole.
            Host.Click();
            Host.Click();
            Assert.Equal(Manager.GetText(key), TextOf("DialogueText"));
        }
        Host.Click();
        Assert.True(Shown("DifficultyButtons"));
        Host.Click("ChallengeButton");
        // Challenge sets difficulty 1.5 and loads scene 3.
        Assert.Equal((1.5f, 3), (Manager.difficulty, Scene));
    }

    [Fact]
    public void RaceTutorialStepsThroughItsNineTexts()
    {
        Host.Start();
        Manager.NewGame();
        Host.Frames(1);
        Host.Click("ContinueButton");
        Host.Click("RunButton");
        Assert.Equal(4, Scene);
        Animator girl = Find<Animator>("Girl");
        string[] keys = { "Race_tutorial_1", "Race_tutorial_2_a", "Race_tutorial_2_b", "Race_tutorial_3", "Race_tutorial_4", "Race_tutorial_5", "Race_tutorial_6", "Race_tutorial_7" };
        // Each entry names the text object that holds the key at the same index.
        string[] shownIn = { "Text1", "Text2", "Text2", "Text3", "Text4", "Text5", "Text1", "Text1" };
        for (int step = 0; step < 8; step++)
        {
            Host.Wait(4);
            Assert.Equal(Manager.GetText(keys[step]) + " ", TextOf(shownIn[step]));
            Assert.Equal(step == 7, Shown("Controls"));
            Assert.Equal(step >= 3 && step <= 6, Shown("Obstacles"));
            // The girl has no trigger on the first text, leaves on steps 1 to 5 and comes back on
            // steps 6 and 7.
            Assert.Equal(step == 0 ? null : step <= 5 ? "Exit" : "Enter", girl.lastTrigger);
            Host.Click("SettingsImage");
            Host.Click("CloseSettings");
            Assert.Equal(Manager.GetText(keys[step]) + " ", TextOf(shownIn[step]));
            Host.Click();
            if (step == 0 || step == 5)
            {
                // A click while the girl leaves or comes back must not skip the next text.
                Host.Click();
            }
        }
        // The buttons appear between 0.8 and 1 second after the last click.
        Host.Wait(0.8f);
        Assert.False(Shown("UnderstoodButton"));
        Host.Wait(0.2f);
        Assert.True(Shown("UnderstoodButton") && Shown("RepeatButton"));
        Host.Wait(3);
        Assert.Equal(Manager.GetText("Race_tutorial_ok") + " ", TextOf("Text1"));
        Host.Click("UnderstoodButton");
        Assert.Equal(5, Scene);
    }
}
