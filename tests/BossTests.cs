/*
 * These tests play boss fights inside the test process through the Drive helpers. Fight reloads
 * the menu, resets it, writes one item into all six deck slots and starts a boss from scene 4.
 * Boss and Hero look up their components again on every access, so they always point at the scene
 * loaded most recently. Tests often set health directly to force an outcome, run frames with Wait,
 * and then check scene objects, Time.timeScale and the static Deck and ChestSP state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Drive;

public class BossTests
{
    /// <summary>
    /// GameObject.Find runs on each read, so this is null when no object of that name is loaded.
    /// </summary>
    static BossSP Boss => Get<BossSP>("Player2_Healthbar");
    static PlayerSP Hero => Get<PlayerSP>("Player1_Healthbar");

    /// <summary>Starts a fight from the Modes scene with every deck slot holding the same item.</summary>
    static void Fight(string button, string item)
    {
        Load(0);
        // The deck is written after Reset and before scene 4 loads, so the boss fight starts with
        // the six chosen slots.
        Click("Reset");
        // Indices 0 to 5 cover all six slots.
        for (int i = 0; i < 6; i++) Deck.deck[i] = item;
        Load(4);
        Click(button);
    }

    [Fact]
    public void FightToWinUnlocksTheReward()
    {
        // Error output goes to a StringWriter, so the last check can scan everything the scenes
        // wrote while the test ran.
        var stderr = Console.Error;
        var errors = new StringWriter();
        Console.SetError(errors);
        Fight("bats", "zhead");
        // The bats button leads to scene 6, the first of the boss scenes that
        // ButtonsLoadTheirScenes checks.
        Assert.Equal(6, Scene);
        // Health drops to 20 so that the first hit from slot 1 can end the fight.
        Boss.health = 20;
        Click("Chest");
        // Runs about 360 frames of 1/60 s before the drawn item is checked in slot 1.
        Wait(6);
        Assert.Equal("zhead", Get<InvSlotSP>("Player1_Slot1").item);
        Click("Player1_Slot1");
        Wait(2);
        Assert.NotNull(GameObject.Find("Win"));
        Assert.Null(GameObject.Find("Loose"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Hero.health > 0);
        Assert.True(Boss.health <= 0);
        // The slider must show the boss's health even after it falls to zero or below.
        Assert.Equal(Boss.health, Get<Slider>("Slider2").value);
        // The original writer is put back before the assert, so later tests write to the real
        // stream.
        Console.SetError(stderr);
        Assert.DoesNotContain("Update", errors.ToString());

        Click("Back");
        Click("Deck");
        Assert.Null(GameObject.Find("vampswordOverlay"));
        Click("1");
        Click("VampSword");
        // After the win, slot 1 plus the VampSword button stores "vampire" in deck slot 0.
        Assert.Equal("vampire", Deck.deck[0]);
    }

    [Fact]
    public void BossTurnHandsTheTurnBackWithTheChestOpen()
    {
        Fight("zombie", "sword");
        Click("Chest");
        // The second click lands while chest_openable is already false, so it must not draw a
        // second time.
        Click("Chest");
        Assert.False(ChestSP.chest_openable);
        Wait(3.6f);
        Assert.Equal(2, ChestSP.turn);
        Assert.True(Get<Image>("Hightlight2").enabled);
        // This click comes during the boss turn, and slot 1 must keep its sword.
        Click("Player1_Slot1");
        Assert.Equal("sword", Get<InvSlotSP>("Player1_Slot1").item);
        Wait(5);
        Assert.Equal(1, ChestSP.turn);
        Assert.True(ChestSP.chest_openable);
        Assert.True(Get<Image>("Hightlight1").enabled);
        // Slot 2 stays empty, which shows that only one draw happened.
        Assert.Equal("", Get<InvSlotSP>("Player1_Slot2").item);
    }

    [Fact]
    public void ShieldsAbsorbHits()
    {
        Fight("jeff", "sword");
        Click("Chest");
        Wait(6);
        Assert.True(Boss.player2Shield);
        Assert.True(Get<Image>("Shield2").enabled);
        // After about 6 s of frames the boss holds a shield, so the next hit must leave health
        // unchanged and use up the shield.
        int health = Boss.health;
        Click("Player1_Slot1");
        Wait(1.35f);
        Assert.Equal(health, Boss.health);
        Assert.False(Boss.player2Shield);

        // Fight can run twice in one test because it reloads scene 0 and resets first.
        Fight("pumpking", "shield");
        Click("Chest");
        Wait(7);
        Click("Player1_Slot1");
        Wait(1.35f);
        Assert.True(Hero.player1Shield);
        Assert.True(Get<Image>("Shield1").enabled);
    }

    [Fact]
    public void BatsLoseTheirHelpersAndCapTheirHealing()
    {
        Fight("bats", "sword");
        Boss.health = 35;
        // Wait(0.05f) gives the scene a few frames to react to the changed health.
        Wait(0.05f);
        Assert.Null(GameObject.Find("Smallbat2"));
        Assert.NotNull(GameObject.Find("Smallbat1"));
        // Healing to 45 is capped back to 35 once one helper is gone; at 20 the cap becomes 20.
        Boss.health = 45;
        Wait(0.05f);
        Assert.Equal(35, Boss.health);
        Boss.health = 20;
        Wait(0.05f);
        Assert.Null(GameObject.Find("Smallbat1"));
        Boss.health = 30;
        Wait(0.05f);
        Assert.Equal(20, Boss.health);
    }

    [Fact]
    public void LossAndTieShowTheirResult()
    {
        var stderr = Console.Error;
        var errors = new StringWriter();
        Console.SetError(errors);
        Fight("dracula", "sword");
        // A hero at zero health must show Loose, disable the Empty chest, pause time and leave
        // Deck.blood false.
        Hero.health = 0;
        Wait(0.05f);
        Assert.NotNull(GameObject.Find("Loose"));
        Assert.Null(GameObject.Find("Win"));
        Assert.False(Get<ChestSP>("Empty").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Deck.blood);

        Fight("dracula", "sword");
        Hero.health = 0;
        // Both sides at or below zero must give Tie rather than Win or Loose.
        Boss.health = -3;
        Wait(0.05f);
        Assert.NotNull(GameObject.Find("Tie"));
        Assert.Null(GameObject.Find("Win"));
        Assert.Null(GameObject.Find("Loose"));
        Assert.False(Deck.blood);
        Console.SetError(stderr);
        Assert.DoesNotContain("Update", errors.ToString());
    }
}
