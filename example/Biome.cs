/*
 * Builds the biome's scenery prefabs and scene 3 in code. BiomePrefabs makes one prefab per
 * Scenery name, each with a SpriteRenderer and a BiomeObject, and adds animal components to three
 * of them, found by name. Biome then builds the canvas and one button per upgrade number, each
 * wired to UpgradeStore.ChooseUpgrade. It also places a Position marker per scenery name and uses
 * reflection to hand buttons and prefabs to ShowUpgradeButtons through its field names. Biome
 * reads sceneryPrefabs, so BiomePrefabs has to have run first, as Register does.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The biome: the scenery prefabs that the upgrades spawn, and scene 3.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Each scenery prefab is named as BiomeObject expects, after ShowUpgradeButtons' field
    /// (object30 is "30"), and finds its "Position" marker by that name.
    /// </summary>
    private static readonly string[] Scenery = { "1", "2", "30", "31", "32", "4", "5", "6", "62", "7", "71", "8", "9", "92", "93", "10", "11", "12", "98", "99", "13", "14", "15", "16", "18", "17", "19", "20", "21", "22" };
    /// <summary>
    /// The numbers 1 to 22 without 18, so 21 upgrades; each must match a public field on
    /// ShowUpgradeButtons named upgrade plus the number.
    /// </summary>
    private static readonly int[] Upgrades = Enumerable.Range(1, 22).Where(n => n != 18).ToArray();
    /// <summary>
    /// Holds prefab i for Scenery[i], so the two arrays share indices; it stays null until
    /// BiomePrefabs runs.
    /// </summary>
    private static GameObject[] sceneryPrefabs;

    /// <summary>
    /// The foxes walk (BiomeAnimal2), the fishes swim (BiomeAnimal4) and the eagle flies.
    /// </summary>
    static void BiomePrefabs()
    {
        sceneryPrefabs = new GameObject[Scenery.Length];
        for (int i = 0; i < Scenery.Length; i++)
        {
            GameObject scenery = Engine.Prefab(Scenery[i]);
            scenery.AddComponent<SpriteRenderer>();
            scenery.AddComponent<BiomeObject>();
            sceneryPrefabs[i] = scenery;
        }
        // SceneryIndex gives -1 for a name not in Scenery, and indexing with -1 throws, so these
        // three names must stay in that array.
        GameObject foxes = sceneryPrefabs[SceneryIndex("16")];
        foxes.AddComponent<Animator>();
        foxes.AddComponent<BiomeAnimal2>();
        sceneryPrefabs[SceneryIndex("14")].AddComponent<BiomeAnimal4>();
        Eagle eagle = sceneryPrefabs[SceneryIndex("20")].AddComponent<Eagle>();
        eagle.image1 = new Sprite { name = "EagleWingsUp" };
        eagle.image2 = new Sprite { name = "EagleWingsDown" };
    }

    static int SceneryIndex(string scenery)
    {
        return System.Array.IndexOf(Scenery, scenery);
    }

    static void Marker(string name, float x, float y)
    {
        Make(name).transform.position = new Vector3(x, y, 0);
    }

    static void Biome()
    {
        GameObject canvas = Canvas("Biome");
        LoadScene loader = canvas.AddComponent<LoadScene>();
        SettingsScript settings = canvas.AddComponent<SettingsScript>();
        ButtonSoundEffect sounds = Sounds(canvas);
        GameObject manager = Make("UpgradeManager");
        ShowUpgradeButtons show = manager.AddComponent<ShowUpgradeButtons>();
        show.music = Clip("BiomeMusic");
        UpgradeStore store = manager.AddComponent<UpgradeStore>();
        store.price = 5;

        show.runButton = Button("RunButton", canvas, sounds.PositiveButton, () => loader.ChangeScene(4));
        Label("Biome_run_button", show.runButton);
        show.settingsButton = Button("SettingsButton", canvas, sounds.UIButton, settings.OpenSettings);
        show.mainMenuButton = Button("MenuButton", canvas, sounds.UIButton, () => loader.ChangeScene(1));
        Label("Menu_title", show.mainMenuButton);
        show.ecoGems = Panel("EcoGemsCounter", canvas);
        store.ecoGemsText = Text("EcoGems", show.ecoGems);

        foreach (int upgrade in Upgrades)
        {
            // Each foreach pass has its own copy of upgrade, so each lambda passes its own number
            // to ChooseUpgrade.
            GameObject button = Button("Upgrade" + upgrade, canvas, sounds.UIButton, () => store.ChooseUpgrade(upgrade));
            Label("Biome_Upgrade" + upgrade + "_Title", button);
            UpgradeUpAndDownAnimation bob = button.AddComponent<UpgradeUpAndDownAnimation>();
            // Offsets differ per button, e.g. upgrade 3 gets 30 and upgrade 4 gets 40.
            bob.offset = upgrade * 10;
            bob.speed = 8;
            // GetField finds only public fields and returns null for a missing name, so an upgrade
            // number with no matching field makes this line throw.
            typeof(ShowUpgradeButtons).GetField("upgrade" + upgrade).SetValue(show, button.GetComponent<UnityEngine.UI.Button>());
        }
        for (int i = 0; i < Scenery.Length; i++)
        {
            typeof(ShowUpgradeButtons).GetField("object" + Scenery[i]).SetValue(show, sceneryPrefabs[i]);
            // Lays the markers on a grid six wide: column i % 6 gives x = column * 3 - 7.5, and
            // row i / 6 gives y = row * 2 - 4; e.g. i = 7 is column 1, row 1, at (-4.5, -2), and
            // the 30 names fill five rows.
            Marker("Position" + Scenery[i], i % 6 * 3 - 7.5f, i / 6 * 2 - 4);
        }
        Marker("Left2", -6, -1);
        Marker("Right2", -2, -1);
        Marker("Left3", -11, 4);
        Marker("Right3", 11, 4);
        Marker("Left4", 2, -3);
        Marker("Right4", 5, -3);

        store.upgradePanel = Panel("UpgradePanel", canvas, false);
        store.title = Text("UpgradeTitle", store.upgradePanel);
        store.description = Text("UpgradeDescription", store.upgradePanel);
        Button("BuyButton", store.upgradePanel, sounds.PositiveButton, store.BuyUpgrade);
        Button("UpgradeClose", store.upgradePanel, sounds.CloseButton, () => store.upgradePanel.SetActive(false));

        show.girl = Panel("Girl", canvas, false);
        store.girlText = Text("GirlText", show.girl);
        Button("NextButton", show.girl, sounds.UIButton, store.NextText);
        store.ending = Make("Ending", show.girl, false);
        Label("Total_eco_gems", store.ending);
        Text("FinalEcoGems", store.ending).gameObject.AddComponent<FinalEcoGems>();
        Label("Menu_final", Button("MenuFinal", store.ending, sounds.UIButton, () => loader.ChangeScene(1)));

        settings.settings = SettingsCanvas(sounds, settings.CloseSettings);
        EventSystem();
    }
}
