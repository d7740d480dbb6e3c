/*
 * Plays one inventory slot's item against the boss in a turn-based single-player fight. UseItem
 * runs only while the static ChestSP.chest_openable is true, and starts the UsedItem coroutine for
 * a recognised item. UsedItem closes that gate, plays the item's animation and waits. It then
 * changes health and shield fields on the BossSP and PlayerSP components it finds by object name.
 * Finally it reopens the gate, sets ChestSP.turn to 2, calls Boss on the ChestSP attached to
 * "Empty", and empties the slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;  // Required when using UI elements.

public class InvSlotSP : MonoBehaviour
{

    /// <summary>
    /// An empty string means the slot is empty; Start resets it, so the slot begins empty whatever
    /// value the inspector held.
    /// </summary>
    public string item;  // Type of item in Slot
    public GameObject item_;  // Deck-loaded GameObject (for icon storage).
    /// <summary>
    /// Plays the per-item clips named in UsedItem.
    /// </summary>
    public Animator anim;
    
    void Start()
    {
        item = "";
    }
    public void UseItem()
    {
        // chest_openable works as a lock. UsedItem sets it to false before its first wait, so
        // clicks made while an item animation is playing are ignored.
        if (ChestSP.chest_openable)
        {
            // Only the listed strings start the coroutine; "" or any unlisted value leaves the
            // slot untouched.
            if (item == "") { }  // Do nothing if Slot is empty.
            else if (item == "sword") { StartCoroutine(UsedItem()); }  // If slot not empty
            else if (item == "bow") { StartCoroutine(UsedItem()); }
            else if (item == "apple") { StartCoroutine(UsedItem()); }
            else if (item == "vampire") { StartCoroutine(UsedItem()); }
            else if (item == "shield") { StartCoroutine(UsedItem()); }
            else if (item == "hammer") { StartCoroutine(UsedItem()); }
            else if (item == "axe") { StartCoroutine(UsedItem()); }
            else if (item == "broom") { StartCoroutine(UsedItem()); }
            else if (item == "pumpkin") { StartCoroutine(UsedItem()); }
            else if (item == "skeleaxe") { StartCoroutine(UsedItem()); }
            else if (item == "zhead") { StartCoroutine(UsedItem()); }
            else if (item == "blood") { StartCoroutine(UsedItem()); }
        }
    }
    IEnumerator UsedItem()  // Activate when item is used.
    {
        // Only objects named Player1_Slot1 to Player1_Slot4 act. On any other object the coroutine
        // ends at once, without applying the item or passing the turn.
        if (gameObject.name == "Player1_Slot1" || gameObject.name == "Player1_Slot2" ||
            gameObject.name == "Player1_Slot3" || gameObject.name == "Player1_Slot4")
        {
            if (item == "sword")
            {
                // Closing the lock before the yield matters. StartCoroutine runs this code
                // immediately up to the first yield, so the gate is shut before the click handler
                // returns.
                ChestSP.chest_openable = false;
                anim.Play("sword_use");
                // Effects land 1.3 seconds after the animation starts.
                yield return new WaitForSeconds(1.3f);
                // A raised boss shield absorbs the whole hit and is used up; one hit never both
                // deals damage and removes the shield. Example: a boss at 50 with no shield drops
                // to 43, while a shielded boss stays at 50 and loses its shield.
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 7;  // DEALS 7 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "bow")
            {
                ChestSP.chest_openable = false;
                anim.Play("bow_shoot");
                yield return new WaitForSeconds(1.3f);
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 7;  // DEALS 7 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "apple")
            {
                ChestSP.chest_openable = false;
                anim.Play("apple_use");
                yield return new WaitForSeconds(1.3f);
                // Healing adds 7 with no upper limit applied in this method, so 95 becomes 102
                // here.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health += 7;  // HEALS 7 DAMAGE
            }
            if (item == "vampire")
            {
                ChestSP.chest_openable = false;
                anim.Play("vampsword_use");
                yield return new WaitForSeconds(1.3f);
                // The heal applies whether or not the boss is shielded; only the 4 damage can be
                // blocked.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health += 3;  // HEALS 3 DAMAGE
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 4;  // DEALS 4 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "shield")
            {
                ChestSP.chest_openable = false;
                anim.Play("shield_use");
                yield return new WaitForSeconds(1.3f);
                // This only sets the player's shield flag; no damage is dealt on this use.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = true;  // SHIELD
            }
            if (item == "hammer")
            {
                ChestSP.chest_openable = false;
                anim.Play("hammer_use");
                yield return new WaitForSeconds(1.3f);
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 12;  // DEALS 12 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
                // The recoil sits outside the shield check, so a blocked hammer still costs the
                // player 5.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health -= 5;  // RECOILS 5 DAMAGE
            }
            if (item == "axe")
            {
                ChestSP.chest_openable = false;
                anim.Play("axe_use");
                yield return new WaitForSeconds(1.3f);
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 2;  // DEALS 2 DAMAGE FIRST
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
                // The second hit is outside the shield check and always lands. An unshielded boss
                // loses 5 in total; a shielded boss loses its shield and 3.
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 3;  // DEALS 3 DAMAGE SECOND
            }
            if (item == "broom")
            {
                ChestSP.chest_openable = false;
                anim.Play("broom_use");
                // The broom splits its wait into 0.5 and 0.8 seconds, still 1.3 in total, so the
                // player's shield appears partway through the animation.
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = true; // SHIELD
                yield return new WaitForSeconds(0.8f);
                // The broom's damage is applied before the shield is looked at, so the boss loses
                // 3 either way, and a raised shield is also cleared.
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 3;  // DEALS 3 DAMAGE
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health -= 5;  // RECOILS 5 DAMAGE
                if (GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "pumpkin")
            {
                ChestSP.chest_openable = false;
                anim.Play("pumpkin_use");
                yield return new WaitForSeconds(1.3f);
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health += 4;  // HEALS 4 DAMAGE
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 3;  // DEALS 3 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "skeleaxe")
            {
                ChestSP.chest_openable = false;
                anim.Play("skeleaxe_use");
                yield return new WaitForSeconds(1.3f);
                // Neither skeleaxe line checks or clears the boss shield, so the 10 damage always
                // lands and a raised shield stays up.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health -= 7;  // RECOILS 7 DAMAGE
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 10;  // DEALS 10 DAMAGE
            }
            if (item == "zhead")
            {
                ChestSP.chest_openable = false;
                anim.Play("zhead_use");
                yield return new WaitForSeconds(1.3f);
                // The 20 recoil is paid first and unconditionally, even when the shield then
                // absorbs the 27.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health -= 20;  // RECOILS 20 DAMAGE
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 27;  // DEALS 27 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            if (item == "blood")
            {
                ChestSP.chest_openable = false;
                anim.Play("blood_use");
                yield return new WaitForSeconds(1.3f);
                // Blood costs 5 health and raises the player's shield before it attacks.
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health -= 5;  // RECOILS 5 DAMAGE
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = true;  // SHIELD
                if (!GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield)
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health -= 5;  // DEAL 5 DAMAGE
                }
                else
                {
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = false;
                }
            }
            // A zero-second wait suspends the coroutine once more before the turn passes.
            yield return new WaitForSeconds(0);
            // Every item path ends here in the same order: reopen the lock, set turn to 2, then
            // call Boss, so Boss already sees turn 2.
            ChestSP.chest_openable = true;
            ChestSP.turn = 2;
            GameObject.Find("Empty").GetComponent<ChestSP>().Boss();
            // Clearing item last leaves the slot empty, so a later UseItem on it does nothing
            // until item is set again.
            item = "";
        }
    }
}
