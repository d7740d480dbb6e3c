/*
 * These tests cover the menu, item lists, brightness and the deck builder inside the test process.
 * Info and Slot read UI by object name, and the deck slots are images named "1" to "6" whose
 * sprite names give the item, or "none" when the slot is empty. FreshDeck resets through the menu
 * and opens the Deck scene. Unlocks are set through PlayerPrefs keys. The last test starts a
 * separate process on the same Prefs file to check what survives a restart and what Reset clears.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Drive;

public class MenuTests
{
    static string Info => Get<TextMeshProUGUI>("Info").text;
    /// <summary>
    /// Reads the slot's sprite name; an empty slot reads "none".
    /// </summary>
    static string Slot(int i) => Get<Image>(i.ToString()).sprite.name;

    /// <summary>A fresh start: the menu's Reset, then the Deck scene reads the starting deck.</summary>
    static void FreshDeck()
    {
        Load(0);
        Click("Reset");
        Click("Deck");
    }

    [Fact]
    public void ButtonsLoadTheirScenes()
    {
        FreshDeck();
        Assert.Equal(3, Scene);
        Click("Back");
        Assert.Equal(0, Scene);
        Click("Items");
        Assert.Equal(2, Scene);
        Click("ToDeck");
        Assert.Equal(3, Scene);
        Click("Middle_Slot");
        Assert.Equal(4, Scene);
        // The bosses, in this order, load scenes 6 to 11.
        string[] bosses = { "bats", "jeff", "pumpking", "jerry", "zombie", "dracula" };
        for (int i = 0; i < bosses.Length; i++)
        {
            // Scene 4 is reloaded each time because the previous click left it.
            Load(4);
            Click(bosses[i]);
            Assert.Equal(6 + i, Scene);
        }
        Load(4);
        Click("normal");
        Assert.Equal(5, Scene);
    }

    [Fact]
    public void ItemsListsSwapAndShowTheirDecks()
    {
        Load(2);
        Assert.Null(GameObject.Find("Canvas1"));
        Click("HalloweenList");
        Assert.Null(GameObject.Find("Canvas"));
        Click("Deck_");
        Assert.NotNull(GameObject.Find("deck_"));
        Assert.Null(GameObject.Find("ImageHW"));
        Click("List");
        Assert.Null(GameObject.Find("Canvas1"));
        Click("Deck_1");
        Assert.NotNull(GameObject.Find("deck_1"));
        Assert.Null(GameObject.Find("Image"));
    }

    [Fact]
    public void BrightnessSliderSetsTheScreen()
    {
        Load(0);
        Host.Run("slide Brightness 0.4");
        Wait(0.05f);
        Assert.Equal(0.4f, Screen.brightness);
    }

    [Fact]
    public void DeckBuilderFillsAndEmptiesSlots()
    {
        FreshDeck();
        // After Reset the slots hold the starting deck in this order.
        Assert.Equal("sword bow apple axe hammer shield", string.Join(" ", Slot(1), Slot(2), Slot(3), Slot(4), Slot(5), Slot(6)));
        Assert.StartsWith("Avg. Damage: 5.2\n Avg. Healing: 1.2\n", Info);

        // Emptying slot 3 removes the apple, and the average healing drops to 0.
        Click("3");
        Assert.Equal("none", Slot(3));
        Assert.Contains("Avg. Healing: 0\n", Info);
        // With one slot empty, Middle_Slot stays in scene 3 and shows allowedText instead of
        // loading scene 4.
        Click("Middle_Slot");
        Assert.Equal(3, Scene);
        Assert.NotNull(GameObject.Find("allowedText"));

        // Neither Sword nor VampSword fills the empty slot 3, but Apple does.
        Click("Sword");
        Click("VampSword");
        Assert.Equal("none", Slot(3));
        Click("Apple");
        Assert.Equal("apple", Slot(3));
        Click("1");
        // Apple is already in slot 3, so slot 1 stays empty, and the locked Broom keeps its
        // overlay.
        Click("Apple");
        Click("Broom");
        Assert.Equal("none", Slot(1));
        Assert.NotNull(GameObject.Find("broomOverlay"));
    }

    [Fact]
    public void UnlockedItemLosesItsOverlayAndCanBeAdded()
    {
        FreshDeck();
        Click("Back");
        // The unlock is set before the Deck scene opens again, so the overlay is read in its
        // unlocked state.
        PlayerPrefs.SetInt("Zhead", 1);
        Click("Deck");
        Assert.Null(GameObject.Find("zheadOverlay"));
        Assert.NotNull(GameObject.Find("bloodOverlay"));
        // Without an empty slot, clicking Zombie adds nothing; after slot 4 is emptied it fills
        // that slot.
        Click("Zombie");
        Assert.DoesNotContain("zhead", Deck.deck);
        Click("4");
        Click("Zombie");
        Assert.Equal("zhead", Slot(4));
    }

    [Fact]
    public void DeckAndUnlocksSurviveARestartUntilReset()
    {
        FreshDeck();
        Click("2");
        Click("Back");
        PlayerPrefs.SetInt("Broom", 1);
        // Save writes to the Prefs file, which the child process reads at start.
        PlayerPrefs.Save();

        using (var restarted = new Child("Deck", Prefs, FreePort()))
        {
            string screen = restarted.Show();
            // Carriage returns are removed, so the "\n" in the match also works when the child
            // writes CRLF.
            Assert.Contains("  2: image none\n", screen.Replace("\r", ""));
            Assert.DoesNotContain("broomOverlay", screen);
            Assert.Contains("pumpkinOverlay", screen);
            foreach (var line in new[] { "click Back", "wait 0.2", "click Reset", "click Deck" }) restarted.Send(line);
            // After Reset, slot 2 is back to bow and broomOverlay is shown again.
            screen = restarted.Until(s => s.Contains("scene 3 Deck") && s.Contains("  2: image bow")).Replace("\r", "");
            Assert.Contains("broomOverlay", screen);
            restarted.Quit();
        }
        // The file keeps tab-separated entries, and Reset must have removed the Broom unlock.
        Assert.DoesNotContain("Broom\tint\t1", File.ReadAllText(Prefs));
    }
}
