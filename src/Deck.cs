/*
 * Keeps a six-slot item loadout in the static deck array and a set of unlock flags, restoring both
 * from PlayerPrefs on Start. Every frame Update writes them back, zeroes the five stat totals,
 * calls Info once per slot to add that item's values, and prints the results into the infoText
 * label. DeckEquipped reads and clears the same static array, so a slot emptied there is saved and
 * stops counting on a later Update.
 */
using UnityEngine;
using TMPro;

public class Deck : MonoBehaviour
{
    /// <summary>
    /// Must carry a TextMeshProUGUI component, because Update looks it up and writes the summary
    /// into it every frame.
    /// </summary>
    public GameObject infoText;

    public float damage;
    public float healing;
    public float shieldbreaking;
    public float selfdamage;
    public float shields;

    /// <summary>
    /// Static and shared with DeckEquipped. Slot i is saved under the key DeckItem(i+1). These
    /// starting names match the fallbacks Start passes to PlayerPrefs, and an empty string marks a
    /// cleared slot.
    /// </summary>
    public static string[] deck = { "sword", "bow", "apple", "axe", "hammer", "shield" };
    public static bool sword;
    public static bool bow;
    public static bool apple;
    public static bool axe;
    public static bool hammer;
    public static bool shield;

    //special
    public static bool vampsword;
    public static bool broom;
    public static bool pumpkin;
    public static bool skeleaxe;
    public static bool zhead;
    public static bool blood;

    void Start()
    {
        //Unlock all
        sword = true;
        bow = true;
        apple = true;
        axe = true;
        hammer = true;
        shield = true;

        //Loads in playerprefs
        vampsword = PlayerPrefs.GetInt("VampireSword", 0) != 0;
        broom = PlayerPrefs.GetInt("Broom", 0) != 0;
        pumpkin = PlayerPrefs.GetInt("Pumpkin", 0) != 0;
        skeleaxe = PlayerPrefs.GetInt("Skeleaxe", 0) != 0;
        zhead = PlayerPrefs.GetInt("Zhead", 0) != 0;
        blood = PlayerPrefs.GetInt("Blood", 0) != 0;

        deck[0] = PlayerPrefs.GetString("DeckItem1", "sword");
        deck[1] = PlayerPrefs.GetString("DeckItem2", "bow");
        deck[2] = PlayerPrefs.GetString("DeckItem3", "apple");
        deck[3] = PlayerPrefs.GetString("DeckItem4", "axe");
        deck[4] = PlayerPrefs.GetString("DeckItem5", "hammer");
        deck[5] = PlayerPrefs.GetString("DeckItem6", "shield");
    }

    void Update()
    {
        //Saves to playerprefs
        PlayerPrefs.SetInt("VampireSword", vampsword ? 1 : 0);
        PlayerPrefs.SetInt("Broom", broom ? 1 : 0);
        PlayerPrefs.SetInt("Pumpkin", pumpkin ? 1 : 0);
        PlayerPrefs.SetInt("Skeleaxe", skeleaxe ? 1 : 0);
        PlayerPrefs.SetInt("Zhead", zhead ? 1 : 0);
        PlayerPrefs.SetInt("Blood", blood ? 1 : 0);

        PlayerPrefs.SetString("DeckItem1", deck[0]);
        PlayerPrefs.SetString("DeckItem2", deck[1]);
        PlayerPrefs.SetString("DeckItem3", deck[2]);
        PlayerPrefs.SetString("DeckItem4", deck[3]);
        PlayerPrefs.SetString("DeckItem5", deck[4]);
        PlayerPrefs.SetString("DeckItem6", deck[5]);

        //Calculations
        damage = 0;
        shields = 0;
        shieldbreaking = 0;
        selfdamage = 0;
        healing = 0;

        Info(0);
        Info(1);
        Info(2);
        Info(3);
        Info(4);
        Info(5);

        // Each average divides by six even when slots are empty, so an empty slot lowers it.
        // Rounding to tenths multiplies by 10, rounds, then scales back. For the default deck,
        // damage is 7+7+5+12=31, and 31/6≈5.17; times 10 that rounds to 52, which is shown as 5.2.
        // Shields are shown as a plain total, not an average.
        infoText.GetComponent<TextMeshProUGUI>().text =
            "Avg. Damage: " + Mathf.Round((damage / 6) * 10) * 0.1f +
            "\n Avg. Healing: " + Mathf.Round((healing / 6) * 10) * 0.1f +
            "\n Avg. Shieldbreaking: " + Mathf.Round((shieldbreaking / 6) * 10) * 0.1f +
            "\n Avg. Self-damage: " + Mathf.Round((selfdamage / 6) * 10) * 0.1f +
            "\n Shields: " + Mathf.Round(shields * 10) * 0.1f;
    }

    /// <summary>
    /// Adds the values of the item in the given slot to the running totals, so deckSlot must be 0
    /// to 5. A name with no case, including the empty string, adds nothing.
    /// </summary>
    public void Info(int deckSlot)
    {
        //Calculations
        switch (deck[deckSlot])
        {
            case "sword":
                damage += 7;
                break;

            case "bow":
                damage += 7;
                break;

            case "apple":
                healing += 7;
                break;

            case "axe":
                damage += 5;
                shieldbreaking += 3;
                break;

            case "hammer":
                damage += 12;
                selfdamage += 5;
                break;

            case "shield":
                shields += 1;
                break;

            case "vampire":
                damage += 4;
                healing += 3;
                break;

            case "broom":
                damage += 3;
                shieldbreaking += 3;
                selfdamage += 5;
                shields += 1;
                break;

            case "pumpkin":
                healing += 4;
                damage += 3;
                break;

            case "skeleaxe":
                shieldbreaking += 10;
                selfdamage += 7;
                damage += 10;
                break;

            case "zhead":
                damage += 27;
                selfdamage += 20;
                break;

            case "blood":
                shields += 1;
                damage += 5;
                selfdamage += 5;
                break;
        }
    }
}
