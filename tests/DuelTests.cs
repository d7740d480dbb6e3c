/*
 * These tests run a two-player duel between two child processes on one shared port. Each client
 * gets its own PlayerPrefs file holding a six-slot deck and starts in the Deck scene. The client
 * then clicks through to the Multiplayer scene. Lobby has the first client create a room under a
 * random name and the second join it, then waits until both reach the Game scene. Both polls each
 * client's screen until every given line appears, so each step is checked on both sides before the
 * next command is sent.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Drive;

/// <summary>Two clients, each a child process with its own turn and deck, on a server that the first one hosts.</summary>
public class DuelTests
{
    /// <summary>A PlayerPrefs file whose saved deck holds the item in all six slots.</summary>
    static string DeckOf(string item)
    {
        // DeleteAll clears the in-process prefs before the six DeckItem keys are written and saved
        // to the shared Prefs file.
        PlayerPrefs.DeleteAll();
        for (int i = 1; i <= 6; i++) PlayerPrefs.SetString("DeckItem" + i, item);
        PlayerPrefs.Save();
        string file = Path.GetTempFileName();
        // Each client gets a private copy, so the second call to DeckOf does not change the first
        // client's deck.
        File.Copy(Prefs, file, true);
        return file;
    }

    /// <summary>Starts a client in the Deck scene and takes it through Middle_Slot and normal to the lobby.</summary>
    static Child Client(string item, int port)
    {
        var client = new Child("Deck", DeckOf(item), port);
        foreach (var line in new[] { "click Middle_Slot", "wait 0.2", "click normal" }) client.Send(line);
        // The client is ready once it shows scene 5 and a PhotonMono object.
        client.Until(s => s.Contains("scene 5 Multiplayer") && s.Contains("PhotonMono"));
        return client;
    }

    static void Lobby(Child master, Child other)
    {
        // The "N" format gives 32 hex digits with no dashes, so the room name is one word on the
        // type command line.
        string room = Guid.NewGuid().ToString("N");
        master.Send("type CreateInput " + room);
        master.Send("click Create");
        // The joiner sends its command only after the master's screen shows ConnectPanel without
        // Create or mpnormal.
        master.Until(s => s.Contains("  ConnectPanel") && !s.Contains("  Create\n") && !s.Contains("  mpnormal"));
        other.Send("type JoinInput " + room);
        other.Send("click Join");
        master.Until(s => s.Contains("scene 1 Game"));
        other.Until(s => s.Contains("scene 1 Game"));
    }

    /// <summary>Two clients with these decks, brought into Game through the lobby, then the duel.</summary>
    static void Duel(string masterItem, string otherItem, Action<Child, Child> play)
    {
        int port = FreePort();
        // The using blocks kill any child still running, even when play throws.
        using (var a = Client(masterItem, port))
        using (var b = Client(otherItem, port))
        {
            Lobby(a, b);
            play(a, b);
        }
    }

    static void Both(Child a, Child b, params string[] lines)
    {
        // Each line must appear indented by two spaces and end at a newline, which makes it a
        // whole-line match on both clients.
        foreach (var client in new[] { a, b }) client.Until(s => Array.TrueForAll(lines, l => s.Contains("  " + l + "\n")));
    }

    [Fact]
    public void LobbyBringsBothIntoGameAndLeaveTakesThemBack()
    {
        Duel("sword", "sword", (a, b) =>
        {
            // Right after entering Game, both screens must agree on the highlights and on Slider1
            // at 50.
            Both(a, b, "Hightlight1: image none", "Hightlight2: image none (off)", "Slider1: slider 50");
            b.Send("click Leave");
            Both(a, b, "Reset");
        });
    }

    [Fact]
    public void DuelRunsTheSameOnBothClientsUntilOneLoses()
    {
        Duel("zhead", "sword", (a, b) =>
        {
            a.Send("click Chest");
            Both(a, b, "Player1_Slot1: animator zhead_appear", "Hightlight2: image none");
            b.Send("click Chest");
            Both(a, b, "Player2_Slot1: animator sword_appear", "Hightlight1: image none");
            b.Send("click Player2_Slot1");
            a.Send("click Player2_Slot1");
            a.Send("click Player1_Slot1");
            // The clicks from both clients must lead to the same slider values and highlight on
            // each screen.
            Both(a, b, "Slider2: slider 23", "Slider1: slider 30", "Hightlight2: image none");
            b.Send("click Player2_Slot1");
            Both(a, b, "Slider1: slider 23", "Hightlight1: image none");
            a.Send("click Chest");
            Both(a, b, "Hightlight2: image none");
            b.Send("click Chest");
            Both(a, b, "Hightlight1: image none");
            a.Send("click Player1_Slot1");
            // The losing client must show Loose without Win, and the other must show Win with time
            // paused.
            string lost = b.Until(s => s.Contains("  Loose\n"));
            Assert.DoesNotContain("  Win\n", lost);
            Assert.Contains("timeScale 0", a.Until(s => s.Contains("  Win\n") && !s.Contains("  Loose\n")));
        });
    }

    [Fact]
    public void DrawnBloodReachesBothClients()
    {
        Duel("blood", "blood", (a, b) =>
        {
            a.Send("click Chest");
            // A blood item drawn by the master must show up in the Item image on both clients.
            Both(a, b, "Player1_Slot1: animator blood_appear", "Item: image blood", "Hightlight2: image none");
        });
    }
}
