/*
 * Builds the race's prefabs and scene 5 in code. RacePrefabs makes the three players, the lane
 * items, the finish line and two decorations. It also registers six Race assets per animal, built
 * from a shared finish Card and a Lanes Card. It fills Players and decorations, which Race later
 * hands to PlayerManager and MiscellaneousManager, so it must run first. Race places the spawn
 * manager, the lane and decoration direction markers and the ground, then builds the canvas tree
 * of countdown, score, collision texts, victory and defeat, wiring each part into the scripts'
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race: its prefabs and assets, and scene 5. Lanes sit at x = -4, 0 and 4; what comes down a
/// lane reaches the player standing in it at y = 0, and a jump clears it.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Filled by RacePrefabs in the order rabbit, fox, wolf, the order of the names array there.
    /// </summary>
    private static readonly GameObject[] Players = new GameObject[3];
    private static GameObject[] decorations;

    /// <summary>
    /// Each lane item gets the given tag and a trigger box 1.5 wide and 1 high, which reports
    /// overlaps instead of blocking bodies.
    /// </summary>
    static GameObject LanePrefab(string name, string tag)
    {
        GameObject item = Engine.Prefab(name);
        item.tag = tag;
        item.layer = 3;
        item.AddComponent<SpriteRenderer>();
        BoxCollider2D box = item.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(1.5f, 1);
        item.AddComponent<Object>();
        return item;
    }

    /// <summary>
    /// T must be a component with a public parameterless constructor; the prefab gets a
    /// SpriteRenderer and one T.
    /// </summary>
    static GameObject Decoration<T>(string name) where T : Component, new()
    {
        GameObject decoration = Engine.Prefab(name);
        decoration.AddComponent<SpriteRenderer>();
        decoration.AddComponent<T>();
        return decoration;
    }

    /// <summary>
    /// The three players, with the eight children that the scripts index (2 to 5 the trailing
    /// family, 6 and 7 the particles); what comes down the lanes; the finish line; the
    /// decorations; and for each animal five story races and a random one.
    /// </summary>
    static void RacePrefabs()
    {
        AudioClip positive = Clip("Positive");
        string[] names = { "RabbitPlayer", "FoxPlayer", "WolfPlayer" };
        for (int i = 0; i < 3; i++)
        {
            GameObject player = Engine.Prefab(names[i]);
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<Rigidbody2D>().gravityScale = 5;
            player.AddComponent<BoxCollider2D>();
            player.AddComponent<Animator>();
            // Only the rabbit's controller gets a carrot sound; all three share the one Positive
            // clip.
            if (i == 0)
            {
                RabbitController rabbit = player.AddComponent<RabbitController>();
                rabbit.carrotSound = Clip("Carrot");
                rabbit.positiveSound = positive;
            }
            else if (i == 1)
            {
                player.AddComponent<FoxController>().positiveSound = positive;
            }
            else
            {
                player.AddComponent<WolfController>().positiveSound = positive;
            }
            player.AddComponent<ChildrenManager>();
            // The children must be made in this order, since the scripts reach them by child
            // index: Shadow is 0 and Body is 1.
            Make("Shadow", player);
            Make("Body", player);
            for (int child = 1; child <= 4; child++)
            {
                GameObject member = Make("Family" + child, player);
                // Family members zigzag below the player: child 1 at (-0.5, -0.5), 2 at (0.5, -1),
                // 3 at (-0.5, -1.5) and 4 at (0.5, -2).
                member.transform.localPosition = new Vector3(child % 2 == 0 ? 0.5f : -0.5f, -0.5f * child, 0);
                member.AddComponent<SpriteRenderer>();
                member.AddComponent<Animator>();
                member.AddComponent<ChildAnimation>();
            }
            Make("HitParticles", player).AddComponent<ParticleSystem>();
            Make("GemParticles", player).AddComponent<ParticleSystem>();
            Players[i] = player;
        }

        GameObject rock = LanePrefab("Rock", "Rock");
        GameObject log = LanePrefab("Log", "Log");
        GameObject car = LanePrefab("Car", "Car");
        GameObject bacterium = LanePrefab("Bacterium", "Bacterium");
        GameObject gem = LanePrefab("EcoGem", "Eco Gem");
        // Indexed by animal to match the animals array below: the rabbit's races offer carrots,
        // the fox's rabbits and the wolf's foxes.
        GameObject[] gains = { LanePrefab("Carrot", "Carrot"), LanePrefab("Rabbit", "Rabbit"), LanePrefab("Fox", "Fox") };
        GameObject finishLine = Engine.Prefab("FinishLine");
        finishLine.AddComponent<SpriteRenderer>();
        finishLine.AddComponent<FinishLine>();
        decorations = new[] { Decoration<MisceallaneousBezier>("Tree"), Decoration<MiscellaneousObject>("Bush") };

        // Left lane: two obstacles end the race; middle: the animal's food meets the objective;
        // right: an eco gem, then a bacterium.
        string[] animals = { "Rabbits", "Fox", "Wolf" };
        for (int a = 0; a < 3; a++)
        {
            // One finish card per animal, shared by all six of its races.
            Card finish = ScriptableObject.CreateInstance<Card>();
            finish.name = "Finish";
            // Index 1 of a row is the middle lane, so the finish line comes down the middle.
            finish.row3[1] = finishLine;
            for (int r = 1; r <= 6; r++)
            {
                Card lanes = ScriptableObject.CreateInstance<Card>();
                lanes.name = "Lanes";
                // Rows list the left, middle and right lanes. Story races 1 to 5 put a rock on the
                // left and r = 6 a log; the middle slot of row2 is null, so nothing follows the
                // food there.
                lanes.row1 = new[] { r <= 5 ? rock : log, gains[a], gem };
                lanes.row2 = new[] { car, null, bacterium };
                Race race = ScriptableObject.CreateInstance<Race>();
                // r = 6 is named Random1 and registered under Random; e.g. a = 1, r = 6 goes to
                // "Fox/Races/Random".
                race.name = r <= 5 ? "Race" + r : "Random1";
                race.objective = 3;
                race.startingRabbits = 1;
                race.race = new[] { finish, lanes };
                Resources.Register(animals[a] + "/Races/" + (r <= 5 ? "Story" : "Random"), race);
            }
        }
    }

    static void Race()
    {
        GameObject spawnManager = Make("SpawnManager");
        spawnManager.transform.position = new Vector3(0, 8.5f, 0);
        spawnManager.AddComponent<RaceManager>();
        ObjectManager objects = spawnManager.AddComponent<ObjectManager>();
        objects.laneDirections = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            objects.laneDirections[i] = Make("LaneDirection" + i);
            // Six lane direction markers: i % 3 - 1 gives -1, 0 or 1, and times 5.25 this puts x
            // at -5.25, 0 or 5.25; indices 0 to 2 sit at y = -3 and 3 to 5 at y = 3.
            objects.laneDirections[i].transform.position = new Vector3((i % 3 - 1) * 5.25f, i < 3 ? -3 : 3, 0);
        }
        MiscellaneousManager miscellaneous = spawnManager.AddComponent<MiscellaneousManager>();
        miscellaneous.miscellaneousObjects = decorations;
        for (int i = 0; i < 4; i++)
        {
            miscellaneous.miscellaneousDirections[i] = Make("DecorationDirection" + i);
            // Even indices go to x = -12 and odd ones to x = 12, all at y = -3, outside the ground
            // box on either side.
            miscellaneous.miscellaneousDirections[i].transform.position = new Vector3(i % 2 == 0 ? -12 : 12, -3, 0);
        }
        Make("PlayerManager").AddComponent<PlayerManager>().playerPrefabs = Players;
        GameObject ground = Make("Ground");
        ground.tag = "Ground";
        ground.transform.position = new Vector3(0, -1, 0);
        // A 14-by-1 box centred at y = -1, so it spans x = -7 to 7 and its top edge is at y =
        // -0.5.
        ground.AddComponent<BoxCollider2D>().size = new Vector2(14, 1);

        GameObject all = Canvas("AllCanvas");
        AllCanvas allCanvas = all.AddComponent<AllCanvas>();
        allCanvas.music = Clip("RaceMusic");
        LoadScene loader = all.AddComponent<LoadScene>();
        SettingsScript settings = all.AddComponent<SettingsScript>();
        ButtonSoundEffect sounds = Sounds(all);
        GameObject countdown = Make("Countdown", all);
        CountdownTimer timer = countdown.AddComponent<CountdownTimer>();
        timer.clip = Clip("Countdown");
        timer.countdownText = Text("CountdownText", countdown);
        timer.dialogue = Panel("CountdownDialogue", countdown);
        Make("FinishBanner", countdown).AddComponent<Animator>();
        timer.infoPanelBackground = Panel("InfoPanelBackground", countdown, false);
        timer.girl = Panel("Girl", all);
        timer.girl.AddComponent<Animator>();

        // ScoreCanvas, CollisionTexts, Victory and Defeat are nested under AllCanvas, so only
        // AllCanvas gets a FontSize.
        GameObject score = Canvas("ScoreCanvas", all);
        ScoreManager scoreManager = score.AddComponent<ScoreManager>();
        scoreManager.objectiveText = Text("Objective", score);
        scoreManager.objectiveText.gameObject.AddComponent<Animator>();
        Label("Race_objective", score);
        scoreManager.scoreText = Text("Score", score);
        scoreManager.scoreText.gameObject.AddComponent<Animator>();
        scoreManager.ecoGemsText = Text("EcoGems", score);
        GameObject animal = Panel("Animal", score);
        // The animal panel starts on the Rabbit sprite; ChangeAnimalSprite holds the fox and wolf
        // ones.
        animal.GetComponent<Image>().sprite = new Sprite { name = "Rabbit" };
        ChangeAnimalSprite animalSprite = animal.AddComponent<ChangeAnimalSprite>();
        animalSprite.fox = new Sprite { name = "Fox" };
        animalSprite.wolf = new Sprite { name = "Wolf" };
        Button("SettingsButton", score, sounds.UIButton, settings.RaceSettings);
        Make("ScoreEqualObjective", score).AddComponent<ParticleSystem>();

        GameObject info = Canvas("CollisionTexts", all);
        CollisionTexts collisionTexts = info.AddComponent<CollisionTexts>();
        info.AddComponent<Animator>();
        Label("Race_info_title", info);
        collisionTexts.collisionText = Text("CollisionText", info);

        // Victory and defeat start inactive, as do the four fireworks.
        GameObject victory = Canvas("Victory", all, false);
        Victory victoryPanel = victory.AddComponent<Victory>();
        victoryPanel.clip = Clip("Victory");
        Label("Race_victory_title", victory);
        for (int i = 1; i <= 4; i++)
        {
            Make("Firework" + i, victory, false).AddComponent<ParticleSystem>();
        }
        GameObject victoryScore = Make("VictoryScorePanel", victory);
        victoryScore.AddComponent<Animator>();
        victoryPanel.scoreText = Text("VictoryScore", victoryScore);
        victoryPanel.objective = Text("VictoryObjective", victory);
        Label("Race_victory_ecoGems", victory);
        victoryPanel.ecoGemsText = Text("VictoryEcoGems", victory);
        victoryPanel.bonusText = Text("VictoryBonus", victory);
        victoryPanel.completedTick = Panel("CompletedTick", victory);
        victoryPanel.completedTick.AddComponent<Animator>();
        victoryPanel.continueButton = ContinueButton("VictoryContinue", victory, sounds, loader);

        GameObject defeat = Canvas("Defeat", all, false);
        Defeat defeatPanel = defeat.AddComponent<Defeat>();
        Label("Race_defeat_title", defeat);
        Label("Race_defeat_tryAgain", defeat);
        defeatPanel.scoreText = Text("DefeatScore", defeat);
        defeatPanel.objectiveText = Text("DefeatObjective", defeat);
        defeatPanel.ecoGemsText = Text("DefeatEcoGems", defeat);
        defeatPanel.bonusText = Text("DefeatBonus", defeat);
        defeatPanel.cross = Panel("Cross", defeat, false);
        defeatPanel.cross.AddComponent<Animator>();
        defeatPanel.continueButton = ContinueButton("DefeatContinue", defeat, sounds, loader);

        (allCanvas.victory, allCanvas.score, allCanvas.defeat, allCanvas.collisionTexts) = (victory.GetComponent<Canvas>(), score.GetComponent<Canvas>(), defeat.GetComponent<Canvas>(), info.GetComponent<Canvas>());
        // Here closing settings calls ReturnToRace, where the other scenes use CloseSettings.
        settings.settings = SettingsCanvas(sounds, settings.ReturnToRace);
        EventSystem();
    }

    /// <summary>
    /// Continue on the victory and defeat panels: disabled until the panel enables it, then
    /// loads the biome.
    /// </summary>
    static Button ContinueButton(string name, GameObject panel, ButtonSoundEffect sounds, LoadScene loader)
    {
        GameObject button = Button(name, panel, sounds.PositiveButton, () => loader.ChangeScene(3));
        Label("Race_biome", button);
        // Host.Click invokes onClick only on an interactable button, so this one does nothing
        // until a script turns interactable on.
        button.GetComponent<Button>().interactable = false;
        return button.GetComponent<Button>();
    }
}
