using TMPro;
using UnityEngine;

/// <summary>
/// The biome's store and the girl's dialogue. Choosing an upgrade shows its title and description;
/// buying it spends the price when the balance covers it, marks it done and saves. The girl then
/// comments on it, or, after the last upgrade, the game ends. On a first visit her tutorial runs
/// first, and the upgrade buttons show once it closes.
/// </summary>
public class UpgradeStore : MonoBehaviour
{
    public int price;
    public GameObject upgradePanel;
    public TextMeshProUGUI title;
    public TextMeshProUGUI description;
    public TextMeshProUGUI ecoGemsText;
    public TextMeshProUGUI girlText;
    public GameObject ending;
    private ShowUpgradeButtons showUpgradeButtons;
    /// <summary>
    /// Text keys the girl says in turn; index points at the one on screen.
    /// </summary>
    private string[] textsToShow;
    private int index;

    void Start()
    {
        showUpgradeButtons = gameObject.GetComponent<ShowUpgradeButtons>();
        if (StaticManager.Instance.firstTimeInBiome)
        {
            ShowTexts("Biome_Tutorial_!", "Biome_Tutorial_2", "Biome_Tutorial_3");
        }
    }

    void Update()
    {
        ecoGemsText.text = StaticManager.Instance.ecoGems.ToString();
    }

    public void ChooseUpgrade(int upgrade)
    {
        StaticManager.Instance.upgradeNumber = upgrade;
        title.text = StaticManager.Instance.GetText("Biome_Upgrade" + upgrade + "_Title");
        description.text = StaticManager.Instance.GetText("Biome_Upgrade" + upgrade + "_Description");
        upgradePanel.SetActive(true);
    }

    public void BuyUpgrade()
    {
        int upgrade = StaticManager.Instance.upgradeNumber;
        if (StaticManager.Instance.ecoGems >= price)
        {
            StaticManager.Instance.UseEcoGems(-price);
            StaticManager.Instance.upgradesDone[upgrade] = true;
            StaticManager.Instance.SaveData();
            upgradePanel.SetActive(false);
            if (upgrade == 22)
            {
                ending.SetActive(true);
                ShowTexts("Margot_ending_1", "Margot_ending_2");
                showUpgradeButtons.FinishGame();
            }
            else
            {
                ShowTexts("Biome_Upgrade" + upgrade + "_Comment");
                showUpgradeButtons.ShowGirlDelayed();
            }
        }
    }

    /// <summary>
    /// Shows the girl's next text; after the last one she leaves, except at the ending. Closing the
    /// first visit's tutorial clears firstTimeInBiome, saves and lets the buttons show.
    /// </summary>
    public void NextText()
    {
        index++;
        if (index < textsToShow.Length)
        {
            girlText.text = StaticManager.Instance.GetText(textsToShow[index]);
        }
        else if (!ending.activeSelf)
        {
            showUpgradeButtons.girl.SetActive(false);
            if (StaticManager.Instance.firstTimeInBiome)
            {
                StaticManager.Instance.firstTimeInBiome = false;
                StaticManager.Instance.SaveData();
                showUpgradeButtons.showButtons = true;
            }
        }
    }

    private void ShowTexts(params string[] keys)
    {
        textsToShow = keys;
        index = 0;
        girlText.text = StaticManager.Instance.GetText(keys[0]);
    }
}
