/*
 * Exercises the main menu: its pop-ups for credits, quit, new game and continue, the volume
 * sliders and their sounds, and the settings for larger text and difficulty. Each test begins with
 * Host.Start and checks the manager, the scene index and which objects are shown.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPopUpsNewGameContinueAndQuit()
    {
        Host.Start();
        Host.Frames(1);
        Assert.Equal("NEW GAME", TextOf("Menu_new_game"));
        // The fresh folder holds no save, so Continue is disabled.
        Assert.False(Find<Button>("ContinueButton").interactable);

        Host.Click("CreditsButton");
        Assert.Equal("Game Production:\nPine Hollow Studio", TextOf("Credits_Production"));
        // Opening the quit pop-up closes the credits pop-up.
        Host.Click("QuitButton");
        Assert.False(Shown("CreditsPopUp"));
        Host.Click("QuitClose");
        Assert.False(Shown("QuitPopUp"));

        // These values must be reset by confirming a new game, which loads scene 2 and writes the
        // save file.
        Manager.ecoGems = 9;
        Manager.upgradesDone[5] = true;
        Host.Click("NewGameButton");
        Host.Click("NewGameYes");
        Assert.Equal(2, Scene);
        Assert.Equal(0, Manager.ecoGems);
        Assert.False(Manager.upgradesDone[5]);
        Assert.True(File.Exists(Path.Combine(folder, "EcoRun.tg")));

        Host.Start();
        Host.Frames(1);
        // The restart finds that file, so Continue can be clicked.
        Assert.True(Find<Button>("ContinueButton").interactable);
        Host.Click("ContinueButton");
        Host.Click("QuitButton");
        Assert.False(Shown("ContinuePopUp"));
        Host.Click("QuitYes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SlidersSetTheVolumesAndButtonsSoundThroughTheSfxSource()
    {
        Host.Start();
        Host.Click("SettingsButton");
        // The button click plays the UI clip as a one-shot on the sfx source.
        Assert.Equal("UI", Manager.sfxSource.lastOneShot.name);
        Manager.PlayMusic(new AudioClip { name = "Menu" });

        Host.Slide("MusicSlider", 0.4f);
        Assert.Equal(0.4f, Manager.musicSource.volume);
        Assert.True(Shown("MusicImage"));
        // A volume of 0 swaps MusicImage for NoMusicImage.
        Host.Slide("MusicSlider", 0);
        Assert.Equal(0f, Manager.musicVolume);
        Assert.True(Shown("NoMusicImage"));
        Assert.False(Shown("MusicImage"));
        Host.Slide("SFXSlider", 0.3f);
        Host.Click("CloseSettings");
        // The Close clip plays at the sfx volume of 0.3 just set.
        Assert.Equal(("Close", 0.3f), (Manager.sfxSource.lastOneShot.name, Manager.sfxSource.lastOneShotVolume));

        Host.Click("NewGameButton");
        Host.Click("NewGameYes");
        Assert.False(Manager.musicSource.isPlaying);
    }

    [Fact]
    public void SettingsToggleLargerTextOnceAndSetTheDifficulty()
    {
        Host.Start();
        Host.Click("SettingsButton");
        TextMeshProUGUI label = Find<TextMeshProUGUI>("Menu_new_game");
        TextMeshProUGUI setting = Find<TextMeshProUGUI>("Settings_sfx");
        Assert.True(Shown("CasualChecked") && Shown("ChallengeUnchecked") && Shown("LargerTextUnchecked"));

        Host.Click("LargerTextButton");
        // Two frames let the size change reach the labels: 3 is added to the size (36 to 39) and 1
        // to the bounds (18 to 19, 72 to 73), for a menu label and a settings label alike.
        Host.Frames(2);
        Assert.True(Manager.largerText);
        Assert.True(Shown("LargerTextChecked") && !Shown("LargerTextUnchecked"));
        Assert.Equal((39f, 19f, 73f), (label.fontSize, label.fontSizeMin, label.fontSizeMax));
        Assert.Equal(39f, setting.fontSize);
        // A second click gives back the exact defaults.
        Host.Click("LargerTextButton");
        Host.Frames(2);
        Assert.Equal((36f, 18f, 72f), (label.fontSize, label.fontSizeMin, label.fontSizeMax));
        Assert.Equal(36f, setting.fontSize);

        // Challenge sets difficulty 1.5 and Casual sets 1.8, each swapping its checked and
        // unchecked images.
        Host.Click("ChallengeButton");
        Assert.Equal(1.5f, Manager.difficulty);
        Assert.True(Shown("ChallengeChecked") && Shown("CasualUnchecked") && !Shown("CasualChecked"));
        Host.Click("CasualButton");
        Assert.Equal(1.8f, Manager.difficulty);
        Host.Click("CloseSettings");
        Assert.False(Shown("SettingsCanvas"));
    }
}
