/*
 * Runs a two-player, turn-based chest over Photon. The player whose turn it is opens the chest,
 * one client draws a random item name from Deck.deck, and every client then stores that name in
 * the player's first free inventory slot, shows it, and passes the turn after a delay. Control
 * runs from Open to Open1 and then RandItem, all sent as RPCs to every client, and then to one RPC
 * named after the item, such as Sword. That RPC starts ChestCooldown1 at turn 1 or ChestCooldown2
 * at turn 2. The static turn and chest_openable hold the shared state: turn 1 belongs to the
 * master client, turn 2 to the other client, and chest_openable is false while a cooldown runs.
 * Update mirrors turn onto two highlight images each frame, and Turns lets the master rebroadcast
 * its turn value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every method sends its RPCs through photonView, so the object needs a PhotonView. RPC names are
/// passed as strings, so renaming any [PunRPC] method also means changing every string that calls
/// it.
/// </summary>
public class Chest : Photon.MonoBehaviour
{

    /// <summary>
    /// Name of the most recent item. RandItem sets it on the drawing client and each item RPC sets
    /// it on every client. The cooldown coroutines then read it to fill a slot and to pick a sprite
    /// and animation state.
    /// </summary>
    public string randItem;
    /// <summary>
    /// Animator on the chest itself. Both cooldowns play its chest_vampire_open state before they
    /// fill a slot.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// One sprite per item name, held in public fields so Unity serializes them on the component.
    /// The cooldowns copy the sprite that matches randItem onto the shared image named Item.
    /// </summary>
    public Sprite sword;
    public Sprite bow;
    public Sprite apple;
    public Sprite vampire;
    public Sprite shield;
    public Sprite hammer;
    public Sprite axe;
    public Sprite broom;
    public Sprite pumpkin;
    public Sprite skeleaxe;
    public Sprite zhead;
    public Sprite blood;
    /// <summary>
    /// Whose turn it is: 1 means the master client and 2 means the other client. The field is
    /// static, so every Chest in the scene reads and writes the same value. The cooldowns flip it
    /// between 1 and 2.
    /// </summary>
    public static int turn;
    /// <summary>
    /// True while the chest may be opened. Each item RPC clears it before starting a cooldown, and
    /// the cooldown sets it back after its wait. This allows one open at a time on each client.
    /// </summary>
    public static bool chest_openable;

    void Start()
    {
        // Resets locally first, so this client is at turn 1 and openable before its own broadcast
        // comes back.
        turn = 1;
        chest_openable = true;
        // PhotonTargets.All includes the sender, so every client, this one too, returns to the
        // opening state. The arguments travel with the call, but SetAll sets fixed values.
        photonView.RPC("SetAll", PhotonTargets.All, turn, chest_openable, 28);
    }

    /// <summary>
    /// Runs on each client when some client's Start broadcasts it. Any client that starts later
    /// therefore puts all others back to turn 1 with the chest openable.
    /// </summary>
    [PunRPC]
    void SetAll(int turn, bool chest, int num)
    {
        // The parameter named turn hides the static field, so the class name is needed to reach
        // it. Both statics become 1 and true whatever values were passed.
        Chest.turn = 1;
        chest_openable = true;
    }

    /// <summary>
    /// Each frame, shows whose turn it is by enabling one highlight image and hiding the other. A
    /// turn value other than 1 or 2 leaves both images as they were.
    /// </summary>
    [PunRPC]
    void Update()
    {
        if (turn == 1)
        {
            // GameObject.Find looks the objects up by name on every frame. The scene must hold
            // objects named exactly Hightlight1 and Hightlight2, each with an Image, or the
            // GetComponent call on a null result throws.
            GameObject.Find("Hightlight1").GetComponent<Image>().enabled = true;
            GameObject.Find("Hightlight2").GetComponent<Image>().enabled = false;
        }

        if (turn == 2)
        {
            GameObject.Find("Hightlight1").GetComponent<Image>().enabled = false;
            GameObject.Find("Hightlight2").GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Local entry point for opening the chest. It forwards only when this client owns the current
    /// turn and no cooldown is running.
    /// </summary>
    [PunRPC]
    public void Open()
    {
        // && binds tighter than ||, so this reads as (turn 1, openable, master) or (turn 2,
        // openable, not master). For example, the master at turn 2 fails both sides and sends
        // nothing, while a non-master at turn 2 with the chest openable goes ahead.
        if (turn == 1 && chest_openable && PhotonNetwork.player.IsMasterClient || turn == 2 && chest_openable && !PhotonNetwork.player.IsMasterClient)
        {
            // Sent to all clients rather than run locally, so every client takes part in the draw
            // that follows.
            photonView.RPC("Open1", PhotonTargets.All);
        }
    }

    /// <summary>
    /// Runs on every client, and each one then broadcasts RandItem. With two clients, RandItem
    /// therefore arrives twice on each client. The turn checks in RandItem and the chest_openable
    /// check in the item RPCs decide which of those calls has any effect.
    /// </summary>
    [PunRPC]
    public void Open1()
    {
        photonView.RPC("RandItem", PhotonTargets.All);
    }

    /// <summary>
    /// Lets the master client push its own turn value to everyone through Turn1 or Turn2. On any
    /// other client the call does nothing.
    /// </summary>
    [PunRPC]
    public void Turns()
    {
        if (PhotonNetwork.player.IsMasterClient)
        {
            // Only one branch can run, because turn holds a single value. A value other than 1 or
            // 2 sends no RPC.
            if (turn == 1)
            {
                photonView.RPC("Turn1", PhotonTargets.All);
            }


            if (turn == 2)
            {
                photonView.RPC("Turn2", PhotonTargets.All);
            }

        }
    }

    /// <summary>
    /// Receiver for Turns. It sets the static turn on every client and leaves chest_openable
    /// untouched, so it does not end a cooldown that is running.
    /// </summary>
    [PunRPC]
    public void Turn1()
    {
        turn = 1;
    }

    /// <summary>
    /// Counterpart of Turn1 for the non-master player's turn.
    /// </summary>
    [PunRPC]
    public void Turn2()
    {
        turn = 2;
    }

    /// <summary>
    /// Draws the item only on the side that owns the turn: the master at turn 1, or a non-master at
    /// turn 2. Every other client leaves without effect. The drawing client broadcasts an RPC named
    /// after the item so that all clients record the same name.
    /// </summary>
    [PunRPC]
    public void RandItem()
    {
        if (PhotonNetwork.isMasterClient && turn == 1)
        {
            // Random.Range with int arguments excludes its upper bound, so the index runs from 0
            // to 5. For example, a roll of 3 takes Deck.deck[3]. Deck.deck must hold at least six
            // entries.
            randItem = Deck.deck[UnityEngine.Random.Range(0, 6)];


            // Maps the drawn name to the RPC of the same name. A name that matches no case sends
            // nothing, so no cooldown starts and chest_openable stays true.
            switch (randItem)
            {
                case "sword":
                    photonView.RPC("Sword", PhotonTargets.All);
                    break;
                case "bow":
                    photonView.RPC("Bow", PhotonTargets.All);
                    break;
                case "apple":
                    photonView.RPC("Apple", PhotonTargets.All);
                    break;
                case "axe":
                    photonView.RPC("Axe", PhotonTargets.All);
                    break;
                case "hammer":
                    photonView.RPC("Hammer", PhotonTargets.All);
                    break;
                case "shield":
                    photonView.RPC("Shield", PhotonTargets.All);
                    break;
                case "vampire":
                    photonView.RPC("Vampire", PhotonTargets.All);
                    break;
                case "broom":
                    photonView.RPC("Broom", PhotonTargets.All);
                    break;
                case "pumpkin":
                    photonView.RPC("Pumpkin", PhotonTargets.All);
                    break;
                case "skeleaxe":
                    photonView.RPC("Skeleaxe", PhotonTargets.All);
                    break;
                case "zhead":
                    photonView.RPC("Zhead", PhotonTargets.All);
                    break;
                case "blood":
                    photonView.RPC("Blood", PhotonTargets.All);
                    break;


            }


        }

        else if (!PhotonNetwork.isMasterClient && turn == 2)
        {
            // Same draw as the master branch, made on the non-master client during turn 2.
            randItem = Deck.deck[UnityEngine.Random.Range(0, 6)];


            // Same name-to-RPC mapping as the master branch. When adding an item, keep both
            // switches, the item RPCs and both cooldowns in step.
            switch (randItem)
            {
                case "sword":
                    photonView.RPC("Sword", PhotonTargets.All);
                    break;
                case "bow":
                    photonView.RPC("Bow", PhotonTargets.All);
                    break;
                case "apple":
                    photonView.RPC("Apple", PhotonTargets.All);
                    break;
                case "axe":
                    photonView.RPC("Axe", PhotonTargets.All);
                    break;
                case "hammer":
                    photonView.RPC("Hammer", PhotonTargets.All);
                    break;
                case "shield":
                    photonView.RPC("Shield", PhotonTargets.All);
                    break;
                case "vampire":
                    photonView.RPC("Vampire", PhotonTargets.All);
                    break;
                case "broom":
                    photonView.RPC("Broom", PhotonTargets.All);
                    break;
                case "pumpkin":
                    photonView.RPC("Pumpkin", PhotonTargets.All);
                    break;
                case "skeleaxe":
                    photonView.RPC("Skeleaxe", PhotonTargets.All);
                    break;
                case "zhead":
                    photonView.RPC("Zhead", PhotonTargets.All);
                    break;
                case "blood":
                    photonView.RPC("Blood", PhotonTargets.All);
                    break;
            }
        }
    }
    /// <summary>
    /// Runs on every client. It records the item name and, if the chest is still openable, locks it
    /// and starts the cooldown for the current player. A second copy of this call, or any other
    /// item RPC during the cooldown, only overwrites randItem, because chest_openable is already
    /// false.
    /// </summary>
    [PunRPC]
    public void Sword()
    {
        randItem = "sword";
        // turn chooses whose slots receive the item: 1 uses ChestCooldown1 for player 1, and 2
        // uses ChestCooldown2 for player 2.
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            // StartCoroutine runs the coroutine at once up to its first yield. The slot is
            // therefore filled with the randItem set above before any later RPC can change it.
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword. In ChestCooldown2 the bow plays the bow_appear2 state, not
    /// bow_appear.
    /// </summary>
    [PunRPC]
    public void Bow()
    {
        randItem = "bow";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }
    /// <summary>
    /// Same pattern as Sword, for the apple.
    /// </summary>
    [PunRPC]
    public void Apple()
    {
        randItem = "apple";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }
    /// <summary>
    /// Same pattern as Sword. In ChestCooldown2 the axe plays the axe_appear2 state, not
    /// axe_appear.
    /// </summary>
    [PunRPC]
    public void Axe()
    {
        randItem = "axe";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }
    /// <summary>
    /// Same pattern as Sword, for the hammer.
    /// </summary>
    [PunRPC]
    public void Hammer()
    {
        randItem = "hammer";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }
    /// <summary>
    /// Same pattern as Sword, for the shield.
    /// </summary>
    [PunRPC]
    public void Shield()
    {
        randItem = "shield";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }
    /// <summary>
    /// Same pattern as Sword. The cooldowns show this item with the vampire sprite and the
    /// vampsword_appear state.
    /// </summary>
    [PunRPC]
    public void Vampire()
    {
        randItem = "vampire";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword, for the broom.
    /// </summary>
    [PunRPC]
    public void Broom()
    {
        randItem = "broom";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword, for the pumpkin.
    /// </summary>
    [PunRPC]
    public void Pumpkin()
    {
        randItem = "pumpkin";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword, for skeleaxe.
    /// </summary>
    [PunRPC]
    public void Skeleaxe()
    {
        randItem = "skeleaxe";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword, for zhead.
    /// </summary>
    [PunRPC]
    public void Zhead()
    {
        randItem = "zhead";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }

    /// <summary>
    /// Same pattern as Sword. Like every item RPC, its name must match a string in RandItem's
    /// switches, and its item must have a case in each cooldown. Without a cooldown case, the slot
    /// still gets the name but no sprite or animation changes.
    /// </summary>
    [PunRPC]
    public void Blood()
    {
        randItem = "blood";
        if (turn == 1 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown1());
        }
        else if (turn == 2 && chest_openable)
        {
            chest_openable = false;
            StartCoroutine(ChestCooldown2());
        }
    }


    /// <summary>
    /// Gives the drawn item to player 1, shows it, then reopens the chest and passes the turn. Each
    /// client runs it when its item RPC arrives, so each client updates its own copy of the slots.
    /// </summary>
    [PunRPC]
    public System.Collections.IEnumerator ChestCooldown1()
    {
        // Plays the chest's open state before any slot is touched, on every client that runs the
        // cooldown.
        anim.Play("chest_vampire_open");

        // Tries slots 1 to 4 in order, and the first whose item is an empty string receives
        // randItem. If all four hold items, nothing is stored or shown, but the wait and the turn
        // change below still happen.
        if (GameObject.Find("Player1_Slot1").GetComponent<InventorySlot>().item == "")
        {
            // Writes the slot before the sprite checks, so any name is stored even if no case
            // below matches it.
            GameObject.Find("Player1_Slot1").GetComponent<InventorySlot>().item = randItem;

            // These are separate ifs, not else-if, but randItem holds one name, so at most one of
            // them runs. Each sets the shared Item image and plays the matching appear state on
            // the slot's own Animator.
            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("bow_appear");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("axe_appear");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player1_Slot2").GetComponent<InventorySlot>().item == "")
        {
            // Reached only when slot 1 is taken. It handles the item exactly as slot 1 does, using
            // slot 2's InventorySlot and Animator.
            GameObject.Find("Player1_Slot2").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("bow_appear");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("axe_appear");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player1_Slot3").GetComponent<InventorySlot>().item == "")
        {
            // Slot 3, tried only when slots 1 and 2 both hold items.
            GameObject.Find("Player1_Slot3").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("bow_appear");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("axe_appear");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player1_Slot4").GetComponent<InventorySlot>().item == "")
        {
            // Slot 4, the last slot tried. If it is also taken, the draw is dropped for this
            // player.
            GameObject.Find("Player1_Slot4").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("bow_appear");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("axe_appear");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("blood_appear");
            }
        }



        // WaitForSeconds counts scaled time. The lock lasts 3.5 seconds at a time scale of 1, and
        // longer when Time.timeScale is below 1.
        yield return new WaitForSeconds(3.5f);

        // Unlocks before passing the turn. Each client runs this on its own timer, so a client
        // whose item RPC arrived later also unlocks later.
        chest_openable = true;
        // Passes the turn, so 1 becomes 2 and 2 becomes 1. The else-if matters: two separate ifs
        // would flip 1 to 2 and then straight back to 1.
        if (turn == 1)
        {
            turn = 2;
        }

        else if (turn == 2)
        {
            turn = 1;
        }

    }

    /// <summary>
    /// Player 2 version of ChestCooldown1. It keeps the same slot order, the 3.5 second delay and
    /// the turn flip, but uses Player2_Slot1 to Player2_Slot4.
    /// </summary>
    [PunRPC]
    public System.Collections.IEnumerator ChestCooldown2()
    {
        anim.Play("chest_vampire_open");

        // The first empty slot of player 2 gets the item. If all four are taken, nothing is
        // stored, but the chest still unlocks and the turn still passes.
        if (GameObject.Find("Player2_Slot1").GetComponent<InventorySlot>().item == "")
        {
            GameObject.Find("Player2_Slot1").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("sword_appear");
            }

            // bow and axe play bow_appear2 and axe_appear2 for player 2. Every other item uses the
            // same state names as player 1.
            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("bow_appear2");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("axe_appear2");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player2_Slot1").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player2_Slot2").GetComponent<InventorySlot>().item == "")
        {
            // Slot 2, tried only when Player2_Slot1 holds an item.
            GameObject.Find("Player2_Slot2").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("bow_appear2");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("axe_appear2");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player2_Slot2").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player2_Slot3").GetComponent<InventorySlot>().item == "")
        {
            // Slot 3, tried only when slots 1 and 2 both hold items.
            GameObject.Find("Player2_Slot3").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("bow_appear2");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("axe_appear2");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player2_Slot3").GetComponent<Animator>().Play("blood_appear");
            }
        }

        else if (GameObject.Find("Player2_Slot4").GetComponent<InventorySlot>().item == "")
        {
            // Slot 4, the last slot tried for player 2.
            GameObject.Find("Player2_Slot4").GetComponent<InventorySlot>().item = randItem;

            if (randItem == "sword")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = sword;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("sword_appear");
            }

            if (randItem == "bow")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = bow;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("bow_appear2");
            }

            if (randItem == "apple")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = apple;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("apple_appear");
            }

            if (randItem == "vampire")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("vampsword_appear");
            }

            if (randItem == "shield")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = shield;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("shield_appear");
            }

            if (randItem == "hammer")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("hammer_appear");
            }

            if (randItem == "axe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = axe;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("axe_appear2");
            }

            if (randItem == "broom")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = broom;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("broom_appear");
            }

            if (randItem == "pumpkin")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("pumpkin_appear");
            }

            if (randItem == "skeleaxe")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("skeleaxe_appear");
            }

            if (randItem == "zhead")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("zhead_appear");
            }

            if (randItem == "blood")
            {
                GameObject.Find("Item").GetComponent<Image>().sprite = blood;
                GameObject.Find("Player2_Slot4").GetComponent<Animator>().Play("blood_appear");
            }
        }



        // Same scaled-time wait as ChestCooldown1, so both players' cooldowns last equally long.
        yield return new WaitForSeconds(3.5f);

        // Reopens the chest on this client only. Other clients reopen when their own copy of this
        // coroutine finishes.
        chest_openable = true;
        // Same two-way flip as in ChestCooldown1. The cooldown that ran was chosen from turn, so
        // here turn is normally 2 and becomes 1, unless Turns or SetAll changed it during the
        // wait.
        if (turn == 1)
        {
            turn = 2;
        }

        else if (turn == 2)
        {
            turn = 1;
        }

    }

    /// <summary>
    /// Photon calls this when the PhotonView observes this component. The body is empty, so nothing
    /// is written or read, and the chest state travels only through the RPCs above.
    /// </summary>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }
}
