/*
 * Each slot holds one item name and, when UseItem is called, applies that item's effect in a
 * two-player turn-based duel. UseItem checks that it is the caller's turn and that
 * Chest.chest_openable is true, then broadcasts UseItem1 to every client. UseItem1 starts the
 * UsedItem coroutine locally. UsedItem uses the slot's GameObject name to pick the acting side and
 * locks the turn. It then plays an animation, waits, and changes health and shield flags on the
 * Player components under Player1_Healthbar and Player2_Healthbar. Finally it reopens the chest,
 * hands the turn to the other side and empties the slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventorySlot : Photon.MonoBehaviour
{
    /// <summary>
    /// Name of the item in this slot, where an empty string means the slot is empty. UseItem1
    /// starts an effect only for the twelve names it compares against.
    /// </summary>
    public string item;
    public GameObject item_;
    /// <summary>
    /// Animator whose named states are played for each item; for some items the state name differs
    /// per side, e.g. sword_use for player 1 slots and sword_use2 for player 2 slots.
    /// </summary>
    public Animator anim;

    void Start() {
        // Clearing the name here means any item set in the Inspector is discarded when the scene
        // starts.
        item = "";
    }

    [PunRPC]
    
    void Update()
    {
        

    }

    [PunRPC]
    public void UseItem() {
        // Only the side whose turn it is may trigger an item: the master client plays turn 1 and
        // the other client plays turn 2. chest_openable must also be true, so a call made while an
        // earlier item's effect is still pending is ignored.
        if ((Chest.turn == 1 && Chest.chest_openable == true && PhotonNetwork.player.IsMasterClient) || (Chest.turn == 2 && Chest.chest_openable == true && !PhotonNetwork.player.IsMasterClient)) {
            // PhotonTargets.All runs UseItem1 on every client, the sender included, so each client
            // applies the same health and shield changes to its own copies of the health bars.
            photonView.RPC("UseItem1", PhotonTargets.All);
        }
    }

    [PunRPC]
    public void UseItem1() {
        
        // An empty slot does nothing. Each of the twelve recognised names starts the same UsedItem
        // coroutine, which chooses the effect itself, and any other name is ignored.
        if (item != "") {
        
            if (item == "sword") {
                StartCoroutine(UsedItem());
            }
            if (item == "bow") {
                StartCoroutine(UsedItem());
            }
            if (item == "apple") {
                StartCoroutine(UsedItem());
            }
            if (item == "vampire") {
                StartCoroutine(UsedItem());
            }
            if (item == "shield") {
                StartCoroutine(UsedItem());
            }
            if (item == "hammer") {
                StartCoroutine(UsedItem());
            }
            if (item == "axe") {
                StartCoroutine(UsedItem());
            }
            if (item == "broom") {
                StartCoroutine(UsedItem());
            }
            if (item == "pumpkin") {
                StartCoroutine(UsedItem());
            }
            if (item == "skeleaxe") {
                StartCoroutine(UsedItem());
            }
            if (item == "zhead") {
                StartCoroutine(UsedItem());
            }
            if (item == "blood") {
                StartCoroutine(UsedItem());
            }
            
        }


    }

    [PunRPC]
    

    IEnumerator UsedItem() {

        // The slot's GameObject name decides the acting side: Player1_Slot1 to Player1_Slot4 act
        // for player 1 and target Player2_Healthbar. A slot whose name is in neither set does
        // nothing at all.
        if (gameObject.name == "Player1_Slot1" || gameObject.name == "Player1_Slot2" || gameObject.name == "Player1_Slot3" || gameObject.name == "Player1_Slot4") {
            // The turn and lock are checked again because this coroutine runs on every client
            // after the RPC arrives, not only on the client that called UseItem.
            if (Chest.turn == 1 && Chest.chest_openable == true) {
                if (item == "sword") {
                    // Each branch clears chest_openable before its first wait, so another UseItem
                    // during the animation fails its check. The flag is set back to true only at
                    // the end of this block.
                    Chest.chest_openable = false;
                    anim.Play("sword_use");
                    // The effect lands 1.3 seconds after the animation starts. WaitForSeconds uses
                    // scaled time, so the wait stalls while Time.timeScale is 0 after a match
                    // ends.
                    yield return new WaitForSeconds(1.3f);
                    // Shield rule for a shielded hit: if player 2's shield is up, the whole hit is
                    // absorbed and the shield is used up. Otherwise 7 is taken, e.g. 50 becomes
                    // 43.
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 7;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }

                // Same as the sword with a different animation: 7 damage, or player 2's shield is
                // removed instead.
                if (item == "bow") {
                    Chest.chest_openable = false;
                    anim.Play("bow_shoot");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 7;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }

                // Heals player 1 by 7 with no cap here. Player.Update clamps health to 50 on its
                // next frame, so 48 + 7 ends as 50.
                if (item == "apple") {
                    Chest.chest_openable = false;
                    anim.Play("apple_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health += 7;
                }
                // The 3 healing is applied whether or not the hit lands; then player 2 takes 4, or
                // loses the shield instead.
                if (item == "vampire") {
                    Chest.chest_openable = false;
                    anim.Play("vampsword_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health += 3;
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 4;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }
                // Raises player 1's shield, stored in player1Shield on the Player component of
                // Player1_Healthbar. Player 2's items read that flag before dealing damage.
                if (item == "shield") {
                    Chest.chest_openable = false;
                    anim.Play("shield_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = true;
                }
                // Deals 12 or breaks player 2's shield, and always costs player 1 5 health, e.g.
                // 20 becomes 15.
                if (item == "hammer") {
                    Chest.chest_openable = false;
                    anim.Play("hammer_use");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 12;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 5;
                }
                // Only the first 2 damage is subject to the shield; the 3 after the check is
                // always applied. An unshielded target loses 5, and a shielded one loses 3 plus
                // the shield.
                if (item == "axe") {
                    Chest.chest_openable = false;
                    anim.Play("axe_use");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 2;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 3;
                }
                // Split timing: after 0.5 s player 1's shield goes up. After another 0.8 s (1.3 s
                // in total), player 2 takes 3 and player 1 takes 5, with no shield check on either
                // side.
                if (item == "broom") {
                    Chest.chest_openable = false;
                    anim.Play("broom_use");
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = true;
                    yield return new WaitForSeconds(0.8f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 3;
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 5;
                    // Player 2's shield, if up, is removed without absorbing the 3 damage dealt
                    // just above.
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == true) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }
                // Heals player 1 by 4, then deals 3 to player 2, or removes player 2's shield
                // instead.
                if (item == "pumpkin") {
                    Chest.chest_openable = false;
                    anim.Play("pumpkin_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health += 4;
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 3;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }
                // Ignores shields on both sides: player 1 loses 7, player 2 loses 10, and neither
                // shield flag changes.
                if (item == "skeleaxe") {
                    Chest.chest_openable = false;
                    anim.Play("skeleaxe_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 7;
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 10;
                }
                // Player 1 always loses 20. Player 2 loses 27 unless shielded, in which case only
                // the shield is removed. With 20 health or less, player 1 drops to 0 or below,
                // which Player.Update treats as a defeat.
                if (item == "zhead") {
                    Chest.chest_openable = false;
                    anim.Play("zhead_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 20;
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 27;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }
                }
                // Player 1 pays 5 health and gains a shield, then player 2 takes 5 or loses their
                // own shield instead.
                if (item == "blood") {
                    Chest.chest_openable = false;
                    anim.Play("blood_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 5;
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = true;
                    if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == false) {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 5;
                    }
                    else {
                        GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = false;
                    }

                }


                // This point is reached after whichever branch ran, and also when the turn check
                // passed but no name matched. The turn goes to player 2, the lock is released and
                // the slot is emptied, so each item is used once.
                yield return new WaitForSeconds(0f);
                Chest.chest_openable = true;
                Chest.turn = 2;
                item = "";
            }
        }
        // Player 2's slots mirror the block above with the roles swapped: Player2_Healthbar is the
        // user, and Player1_Healthbar with its player1Shield is the target.
        if (gameObject.name == "Player2_Slot1" || gameObject.name == "Player2_Slot2" || gameObject.name == "Player2_Slot3" || gameObject.name == "Player2_Slot4") {
            // A slot name matches at most one of the two sets, so a single call never runs both
            // blocks, even though the first block sets turn to 2.
            if (Chest.turn == 2 && Chest.chest_openable == true) {
                if (item == "sword") {
                    Chest.chest_openable = false;
                    anim.Play("sword_use2");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 7;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }

                if (item == "bow") {
                    Chest.chest_openable = false;
                    anim.Play("bow_shot2");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 7;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }

                if (item == "apple") {
                    Chest.chest_openable = false;
                    anim.Play("apple_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health += 7;
                }
                if (item == "vampire") {
                    Chest.chest_openable = false;
                    anim.Play("vampsword_use2");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health += 3;
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 4;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }
                if (item == "shield") {
                    Chest.chest_openable = false;
                    anim.Play("shield_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = true;
                }
                if (item == "hammer") {
                    Chest.chest_openable = false;
                    anim.Play("hammer_use2");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 12;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 5;
                }
                if (item == "axe") {
                    Chest.chest_openable = false;
                    anim.Play("axe_use2");
                    yield return new WaitForSeconds(1.3f);
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 2;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 3;
                }
                if (item == "broom") {
                    Chest.chest_openable = false;
                    // Same split timing as player 1's broom: the shield rises at 0.5 s, and the
                    // unshielded damage lands at 1.3 s.
                    anim.Play("broom_use2");
                    yield return new WaitForSeconds(0.5f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player >().player2Shield = true;
                    yield return new WaitForSeconds(0.8f);
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 3;
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 5;
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == true) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }
                if (item == "pumpkin") {
                    Chest.chest_openable = false;
                    anim.Play("pumpkin_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health += 4;
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 3;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }
                if (item == "skeleaxe") {
                    Chest.chest_openable = false;
                    anim.Play("skeleaxe_use2");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 7;
                    GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 10;
                }
                if (item == "zhead") {
                    Chest.chest_openable = false;
                    anim.Play("zhead_use2");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 20;
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 27;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }
                
                if (item == "blood") {
                    Chest.chest_openable = false;
                    anim.Play("blood_use");
                    yield return new WaitForSeconds(1.3f);
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().health -= 5;
                    GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield = true;
                    if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == false) {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().health -= 5;
                    }
                    else {
                        GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield = false;
                    }
                }
                // Hands the turn back to player 1, releases the lock and empties this slot.
                yield return new WaitForSeconds(0f);
                Chest.chest_openable = true;
                Chest.turn = 1;
                item = "";
            }
        }
        
    }

    [PunRPC]
    void RandDMG(int dmg, int hp) {
        hp -= dmg;
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
        
    }
}
