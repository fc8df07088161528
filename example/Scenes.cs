/*
 * Register hooks each scene builder into Engine.scenes by build index and builds the race and
 * biome prefabs once. The scene builders compose objects from small helpers that stack on each
 * other: Make creates and parents an object, Panel and Button build on it, and Text and Label add
 * text children. Every builder but Boot follows the same pattern. Each makes a root canvas with
 * LoadScene, SettingsScript and button sounds, wires buttons to scene numbers through ChangeScene,
 * builds a settings canvas and ends with an EventSystem.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes, prefabs and assets that the editor would hold, built in code. Each builder makes
/// only what the scene's scripts look up by name, by child index or by inspector field, and wires
/// each button as the editor would. Art is blank: sprites and clips carry a name only.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Host.Start calls Register on each fresh start; this flag makes later calls return at once,
    /// so the prefabs and scene table are built only on the first.
    /// </summary>
    private static bool registered;
    /// <summary>
    /// The three blip clips are made once and shared by both TextWordByWord components.
    /// </summary>
    private static readonly AudioClip[] Blips = { Clip("Blip1"), Clip("Blip2"), Clip("Blip3") };

    public static void Register()
    {
        if (registered)
        {
            return;
        }
        registered = true;
        // The indices match the numbers buttons pass to ChangeScene and the names Host prints for
        // each scene.
        Engine.scenes[0] = Boot;
        Engine.scenes[1] = MainMenu;
        Engine.scenes[2] = Intro;
        Engine.scenes[3] = Biome;
        Engine.scenes[4] = RaceTutorial;
        Engine.scenes[5] = Race;
        RacePrefabs();
        BiomePrefabs();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // With no parent, SetParent(null) leaves the object at the scene root.
        gameObject.transform.SetParent(parent?.transform);
        if (!active)
        {
            // New objects start active, so only the inactive case needs a call.
            gameObject.SetActive(false);
        }
        return gameObject;
    }

    /// <summary>
    /// The Image lets Host.Describe show the panel as "shown" when it has nothing else to describe.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject panel = Make(name, parent, active);
        panel.AddComponent<Image>();
        return panel;
    }

    /// <summary>
    /// A canvas that holds texts, with FontSize on it.
    /// </summary>
    static GameObject Canvas(string name, GameObject parent = null, bool active = true)
    {
        GameObject canvas = Make(name, parent, active);
        canvas.AddComponent<Canvas>();
        // Only a root canvas gets FontSize; nested canvases, such as the race's ScoreCanvas, go
        // without.
        if (parent == null)
        {
            canvas.AddComponent<FontSize>();
        }
        return canvas;
    }

    static TextMeshProUGUI Text(string name, GameObject parent)
    {
        // Returns the TextMeshProUGUI component, so callers reach its object through gameObject.
        return Make(name, parent).AddComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// A label named after its text key.
    /// </summary>
    static void Label(string key, GameObject parent)
    {
        Text(key, parent).gameObject.AddComponent<GetTextKeyFromName>();
    }

    /// <summary>
    /// Listeners are added in the order given, so each button plays its sound before its actions;
    /// e.g. NewGameYes plays PositiveButton, runs StartNewGame, then loads scene 2. Because it is
    /// built on Panel, every button also has an Image.
    /// </summary>
    static GameObject Button(string name, GameObject parent, params UnityAction[] onClick)
    {
        GameObject button = Panel(name, parent);
        Button component = button.AddComponent<Button>();
        foreach (UnityAction action in onClick)
        {
            component.onClick.AddListener(action);
        }
        return button;
    }

    static AudioClip Clip(string name)
    {
        // No audio data, only a name, which Host prints for the last one-shot sound.
        return new AudioClip { name = name };
    }

    static ButtonSoundEffect Sounds(GameObject holder)
    {
        // Each scene gets its own ButtonSoundEffect with its own four named clips.
        ButtonSoundEffect sounds = holder.AddComponent<ButtonSoundEffect>();
        sounds.metallic = Clip("Metallic");
        sounds.close = Clip("Close");
        sounds.ui = Clip("UI");
        sounds.positive = Clip("Positive");
        return sounds;
    }

    static void EventSystem()
    {
        Make("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>
    /// The settings canvas: music and SFX sliders, larger text, difficulty and text to speech.
    /// </summary>
    static Canvas SettingsCanvas(ButtonSoundEffect sounds, UnityAction close)
    {
        // The settings canvas is a root object, so it gets FontSize; it starts inactive.
        GameObject canvas = Canvas("SettingsCanvas", null, false);
        Label("Settings_title", canvas);
        GameObject music = Make("MusicSlider", canvas);
        MusicSlider musicSlider = music.AddComponent<MusicSlider>();
        musicSlider.slider = music.AddComponent<Slider>();
        musicSlider.musicImage = Panel("MusicImage", music);
        musicSlider.noMusicImage = Panel("NoMusicImage", music);
        GameObject sfx = Make("SFXSlider", canvas);
        sfx.AddComponent<SFXSlider>().slider = sfx.AddComponent<Slider>();
        Label("Settings_sfx", sfx);
        GameObject largerTextButton = Button("LargerTextButton", canvas, sounds.UIButton);
        LargerText largerText = largerTextButton.AddComponent<LargerText>();
        // LargerText sits on the button object itself, and its toggle listener runs after the UI
        // sound passed to Button.
        largerTextButton.GetComponent<Button>().onClick.AddListener(largerText.LargerTextToggle);
        largerText.largerTextUnchecked = Panel("LargerTextUnchecked", largerTextButton);
        largerText.largerTextChecked = Panel("LargerTextChecked", largerTextButton);
        Label("Settings_textSize", largerTextButton);
        GameObject difficulty = Make("Difficulty", canvas);
        DifficultyManager manager = difficulty.AddComponent<DifficultyManager>();
        Label("Settings_mode", difficulty);
        GameObject casual = Button("CasualButton", difficulty, sounds.UIButton);
        // AddComponent returns the new ChooseDifficulty, whose Casual method becomes the second
        // listener, after the sound.
        casual.GetComponent<Button>().onClick.AddListener(casual.AddComponent<ChooseDifficulty>().Casual);
        Label("Settings_easy", casual);
        manager.casualChecked = Panel("CasualChecked", casual);
        manager.casualUnchecked = Panel("CasualUnchecked", casual);
        GameObject challenge = Button("ChallengeButton", difficulty, sounds.UIButton);
        challenge.GetComponent<Button>().onClick.AddListener(challenge.AddComponent<ChooseDifficulty>().Challenge);
        Label("Settings_challenge", challenge);
        manager.challengeChecked = Panel("ChallengeChecked", challenge);
        manager.challengeUnchecked = Panel("ChallengeUnchecked", challenge);
        GameObject textToSpeech = Make("TextToSpeech", canvas);
        TextToSpeech tts = textToSpeech.AddComponent<TextToSpeech>();
        Label("Settings_TextToSpeech", textToSpeech);
        tts.ttsUnchecked = Panel("TtsUnchecked", textToSpeech);
        // Text to speech starts shown as unchecked: the unchecked panel is active and the checked
        // one is not.
        tts.ttsChecked = Panel("TtsChecked", textToSpeech, false);
        Button("CloseSettings", canvas, sounds.CloseButton, close);
        return canvas.GetComponent<Canvas>();
    }

    /// <summary>
    /// 0: the one object that holds the game's state, with its music and sfx sources.
    /// </summary>
    static void Boot()
    {
        GameObject holder = Make("StaticManager");
        StaticManager manager = holder.AddComponent<StaticManager>();
        // Both sources sit on the same holder; only these field assignments decide which one plays
        // music and which plays sfx.
        manager.musicSource = holder.AddComponent<AudioSource>();
        manager.sfxSource = holder.AddComponent<AudioSource>();
    }

    static void MainMenu()
    {
        GameObject canvas = Canvas("MainMenu");
        MainMenuPopUps popUps = canvas.AddComponent<MainMenuPopUps>();
        LoadScene loader = canvas.AddComponent<LoadScene>();
        SettingsScript settings = canvas.AddComponent<SettingsScript>();
        ButtonSoundEffect sounds = Sounds(canvas);
        Label("Menu_new_game", Button("NewGameButton", canvas, sounds.UIButton, popUps.OpenNewGamePopUp));
        GameObject continueButton = Button("ContinueButton", canvas, sounds.UIButton, popUps.OpenContinuePopUp);
        continueButton.AddComponent<ShowContinueButton>();
        Label("Menu_continue", continueButton);
        Label("Menu_credits", Button("CreditsButton", canvas, sounds.UIButton, popUps.OpenCreditsPopUp));
        // QuitButton has no Label, unlike the other menu buttons.
        Button("QuitButton", canvas, sounds.UIButton, popUps.OpenQuitPopUp);
        Label("Menu_settings", Button("SettingsButton", canvas, sounds.UIButton, settings.OpenSettings));

        popUps.newGamePopUp = Panel("NewGamePopUp", canvas, false);
        Label("Start_new_game", popUps.newGamePopUp);
        Label("Previous_game_will_be_lost", popUps.newGamePopUp);
        // Runs three listeners in turn: the sound, StartNewGame, then loading the intro, scene 2.
        Button("NewGameYes", popUps.newGamePopUp, sounds.PositiveButton, popUps.StartNewGame, () => loader.ChangeScene(2));
        Button("NewGameClose", popUps.newGamePopUp, sounds.CloseButton, popUps.CloseNewGamePopUp);

        popUps.continuePopUp = Panel("ContinuePopUp", canvas, false);
        // Run goes to scene 4, the race tutorial, and Ecosystem goes to scene 3, the biome.
        Label("Continue_run", Button("RunButton", popUps.continuePopUp, sounds.PositiveButton, () => loader.ChangeScene(4)));
        Label("Continue_biome", Button("EcosystemButton", popUps.continuePopUp, sounds.PositiveButton, () => loader.ChangeScene(3)));
        Button("ContinueClose", popUps.continuePopUp, sounds.CloseButton, popUps.CloseContinuePopUp);

        popUps.creditsPopUp = Panel("CreditsPopUp", canvas, false);
        foreach (string key in new[] { "Credits_Production", "Credits_Game_Design", "Credits_Programmer", "Credits_Arts", "Credits_Music" })
        {
            Label(key, popUps.creditsPopUp);
        }
        Button("CreditsClose", popUps.creditsPopUp, sounds.CloseButton, popUps.CloseCreditsPopUp);

        popUps.quitPopUp = Panel("QuitPopUp", canvas, false);
        Label("Are_you_sure_you_want_to_quit", popUps.quitPopUp);
        Button("QuitYes", popUps.quitPopUp, sounds.PositiveButton, popUps.QuitGame);
        Button("QuitClose", popUps.quitPopUp, sounds.CloseButton, popUps.CloseQuitPopUp);

        settings.settings = SettingsCanvas(sounds, settings.CloseSettings);
        EventSystem();
    }

    static void Intro()
    {
        GameObject canvas = Canvas("Intro");
        LoadScene loader = canvas.AddComponent<LoadScene>();
        SettingsScript settings = canvas.AddComponent<SettingsScript>();
        GameModeDifficulty mode = canvas.AddComponent<GameModeDifficulty>();
        ButtonSoundEffect sounds = Sounds(canvas);
        GameObject girl = Panel("Girl", canvas);
        // The dialogue starts inactive, and Girl holds it.
        GameObject dialogue = Panel("Dialogue", girl, false);
        girl.AddComponent<Girl>().dialogue = dialogue;
        dialogue.AddComponent<TextWordByWord>().audioClips = Blips;
        IntroTextManager intro = dialogue.AddComponent<IntroTextManager>();
        intro.text = Text("DialogueText", dialogue);
        Button("SettingsButton", canvas, sounds.UIButton, settings.OpenSettings);
        // The difficulty buttons start hidden inside one inactive holder.
        intro.difficultyButtons = Make("DifficultyButtons", canvas, false);
        // The mode is set before ChangeScene(3) runs, since listeners fire in order.
        Label("GameMode_Easy", Button("EasyButton", intro.difficultyButtons, sounds.PositiveButton, mode.Easy, () => loader.ChangeScene(3)));
        Label("GameMode_Challenge", Button("ChallengeButton", intro.difficultyButtons, sounds.PositiveButton, mode.Challenge, () => loader.ChangeScene(3)));
        settings.settings = SettingsCanvas(sounds, settings.CloseSettings);
        // IntroTextManager gets the settings canvas object, not its Canvas component.
        intro.settingsCanvas = settings.settings.gameObject;
        EventSystem();
    }

    static void RaceTutorial()
    {
        GameObject canvas = Canvas("RaceTutorial");
        LoadScene loader = canvas.AddComponent<LoadScene>();
        SettingsScript settings = canvas.AddComponent<SettingsScript>();
        ButtonSoundEffect sounds = Sounds(canvas);
        canvas.AddComponent<TextWordByWord>().audioClips = Blips;
        TutorialTextManager tutorial = canvas.AddComponent<TutorialTextManager>();
        // The tutorial's Girl panel is handed to no script here; it only carries an Animator.
        Panel("Girl", canvas).AddComponent<Animator>();
        GameObject[] dialogues = new GameObject[5];
        TextMeshProUGUI[] texts = new TextMeshProUGUI[5];
        for (int i = 0; i < 5; i++)
        {
            // Only Dialogue1 starts active; the other four start hidden.
            dialogues[i] = Panel("Dialogue" + (i + 1), canvas, i == 0);
            texts[i] = Text("Text" + (i + 1), dialogues[i]);
        }
        (tutorial.dialogue1, tutorial.dialogue2, tutorial.dialogue3, tutorial.dialogue4, tutorial.dialogue5) = (dialogues[0], dialogues[1], dialogues[2], dialogues[3], dialogues[4]);
        (tutorial.text1, tutorial.text2, tutorial.text3, tutorial.text4, tutorial.text5) = (texts[0], texts[1], texts[2], texts[3], texts[4]);
        tutorial.object2 = Panel("ObjectiveAndCapacity", canvas, false);
        Label("Race_objective", tutorial.object2);
        Label("Objective_carrying", tutorial.object2);
        tutorial.object3 = Panel("Obstacles", canvas, false);
        tutorial.object4 = Panel("FamilyAndFood", canvas, false);
        tutorial.object5 = Panel("EcoGems", canvas, false);
        tutorial.controls = Panel("Controls", canvas, false);
        foreach (string key in new[] { "Race_tutorial_left_1", "Race_tutorial_left_2", "Race_tutorial_right_1", "Race_tutorial_right_2", "Race_tutorial_up_1", "Race_tutorial_up_2" })
        {
            Label(key, tutorial.controls);
        }
        // Both end buttons start hidden; Understood goes to the race, scene 5, and Repeat reloads
        // the tutorial, scene 4.
        tutorial.understoodButton = Button("UnderstoodButton", canvas, sounds.PositiveButton, () => loader.ChangeScene(5));
        tutorial.understoodButton.SetActive(false);
        tutorial.repeatButton = Button("RepeatButton", canvas, sounds.UIButton, () => loader.ChangeScene(4));
        tutorial.repeatButton.SetActive(false);
        Button("SettingsImage", canvas, sounds.UIButton, settings.OpenSettings);
        settings.settings = SettingsCanvas(sounds, settings.CloseSettings);
        // TutorialTextManager also gets the settings canvas object.
        tutorial.settingsCanvas = settings.settings.gameObject;
        EventSystem();
    }
}
