/*
 * Runs a turn loop between a chest that Player1 opens and whichever boss object is present in the
 * scene. Open starts ChestCooldown1 only on turn 1 while chest_openable is true. That coroutine
 * draws a random entry from Deck.deck into the first empty Player1 inventory slot, shows its
 * sprite and appear animation, waits, then hands control to BossTurn. BossTurn picks a random
 * animation for each boss object it finds by name, changes health and shields on the PlayerSP and
 * BossSP components of the two health bars, then reopens the chest and sets turn back to 1. Update
 * mirrors turn into two highlight images every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChestSP : MonoBehaviour
{
    
    /// <summary>
    /// Holds the most recent draw from Deck.deck; it is overwritten on every chest opening that
    /// finds an empty slot.
    /// </summary>
    public string randItem;
    /// <summary>
    /// Animator that plays the chest opening clip at the start of ChestCooldown1.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Animator on which BossTurn plays the chosen boss clip; the clip name comes from the per-boss
    /// arrays.
    /// </summary>
    public Animator bossAnim;
    /// <summary>
    /// Twelve sprites, one per item name that ChestCooldown1 compares against; the matching one is
    /// copied onto the Image of the object named Item.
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
    /// Whose move it is: 1 lets Open work and lights Hightlight1, 2 marks the boss phase and lights
    /// Hightlight2. It is static, so every ChestSP instance and any other class reading
    /// ChestSP.turn share one value.
    /// </summary>
    public static int turn;
    /// <summary>
    /// Static gate that stops a second opening while a draw or boss turn is running; ChestCooldown1
    /// never sets it back, only Start and the end of BossTurn do.
    /// </summary>
    public static bool chest_openable;

    /// <summary>
    /// Resets the shared static state on scene start, since static fields keep their values across
    /// scene reloads.
    /// </summary>
    void Start()
    {
        turn = 1;
        chest_openable = true;
    }

    void Update()
    {
        // Both highlights are looked up by name on every frame; a turn value other than 1 or 2
        // leaves them as they were.
        if(turn == 1){
            GameObject.Find("Hightlight1").GetComponent<Image>().enabled = true;
            GameObject.Find("Hightlight2").GetComponent<Image>().enabled = false;
        }
    
        if(turn == 2){
            GameObject.Find("Hightlight1").GetComponent<Image>().enabled = false;
            GameObject.Find("Hightlight2").GetComponent<Image>().enabled = true;
        }

    }


    /// <summary>
    /// Entry point for opening the chest. Calls outside turn 1, or while the previous sequence is
    /// still running, are ignored.
    /// </summary>
    public void Open(){

        if(turn == 1 && chest_openable){
        // Closed before the coroutine starts, so a second call in the same frame cannot start
        // another draw.
        chest_openable = false;
        // Started by name, which is why the coroutine is public and takes no parameters.
        StartCoroutine("ChestCooldown1");
        }

    }


    /// <summary>
    /// Fills the first empty inventory slot with a random item, waits 3.5 seconds, then starts the
    /// boss turn. Slots are tried in order 1 to 4 through an else-if chain, so exactly one slot is
    /// filled per opening. If all four slots already hold an item, nothing is drawn but the wait
    /// and the turn handover still happen.
    /// </summary>
    public IEnumerator ChestCooldown1()
{
    
    // The chest animation plays even when no slot is free.
    anim.Play("chest_vampire_open");

        //INVENTORY SLOT1
    if(GameObject.Find("Player1_Slot1").GetComponent<InvSlotSP>().item == "" ){

       // The int overload of Random.Range excludes its upper bound, so only indices 0 to 5 of
       // Deck.deck can be drawn, each with the same chance.
       randItem = Deck.deck[Random.Range (0, 6)];
       // The item string goes into the slot before any visuals are set. A value matching none of
       // the twelve names below is still stored, but no sprite or animation changes.
       GameObject.Find("Player1_Slot1").GetComponent<InvSlotSP>().item = randItem;

        // At most one of these twelve checks matches. Each sets the shared Item image and plays
        // the appear clip on this slot's Animator.
        if(randItem == "sword"){
            GameObject.Find("Item").GetComponent<Image>().sprite = sword;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("sword_appear");

        }
        if(randItem == "bow"){
            GameObject.Find("Item").GetComponent<Image>().sprite = bow;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("bow_appear");

        }
         if(randItem == "apple"){
            GameObject.Find("Item").GetComponent<Image>().sprite = apple;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("apple_appear");

        }
         // The item name vampire plays a clip whose name differs from it, vampsword_appear.
         if(randItem == "vampire"){
            GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("vampsword_appear");

        }
        if(randItem == "shield"){
            GameObject.Find("Item").GetComponent<Image>().sprite = shield;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("shield_appear");

        }
        if(randItem == "hammer"){
            GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("hammer_appear");

            
        }
        if(randItem == "axe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = axe;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("axe_appear");

        }
        if(randItem == "broom"){
            GameObject.Find("Item").GetComponent<Image>().sprite = broom;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("broom_appear");

        }
        if(randItem == "pumpkin"){
            GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("pumpkin_appear");

        }
        if(randItem == "skeleaxe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("skeleaxe_appear");

        }
        if(randItem == "zhead"){
            GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("zhead_appear");

        }
        if(randItem == "blood"){
            GameObject.Find("Item").GetComponent<Image>().sprite = blood;
            GameObject.Find("Player1_Slot1").GetComponent<Animator>().Play("blood_appear");

        }
        
    }
          //INVENTORY SLOT2
    else if(GameObject.Find("Player1_Slot2").GetComponent<InvSlotSP>().item == "" ){

       // Same draw and display as for slot 1, reached only when slot 1 already holds an item.
       randItem = Deck.deck[Random.Range (0, 6)];
       GameObject.Find("Player1_Slot2").GetComponent<InvSlotSP>().item = randItem;

        if(randItem == "sword"){
            GameObject.Find("Item").GetComponent<Image>().sprite = sword;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("sword_appear");

        }
        if(randItem == "bow"){
            GameObject.Find("Item").GetComponent<Image>().sprite = bow;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("bow_appear");

        }
         if(randItem == "apple"){
            GameObject.Find("Item").GetComponent<Image>().sprite = apple;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("apple_appear");

        }
         if(randItem == "vampire"){
            GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("vampsword_appear");

        }
        if(randItem == "shield"){
            GameObject.Find("Item").GetComponent<Image>().sprite = shield;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("shield_appear");

        }
        if(randItem == "hammer"){
            GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("hammer_appear");

        }
        if(randItem == "axe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = axe;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("axe_appear");

        }
        if(randItem == "broom"){
            GameObject.Find("Item").GetComponent<Image>().sprite = broom;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("broom_appear");

        } 
        if(randItem == "pumpkin"){
            GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("pumpkin_appear");

        }
        if(randItem == "skeleaxe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("skeleaxe_appear");

        }
        if(randItem == "zhead"){
            GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("zhead_appear");

        }
        if(randItem == "blood"){
            GameObject.Find("Item").GetComponent<Image>().sprite = blood;
            GameObject.Find("Player1_Slot2").GetComponent<Animator>().Play("blood_appear");

        }
        
    }

            //INVENTORY SLOT3
    else if(GameObject.Find("Player1_Slot3").GetComponent<InvSlotSP>().item == "" ){

       // Reached only when slots 1 and 2 are both filled.
       randItem = Deck.deck[Random.Range (0, 6)];
       GameObject.Find("Player1_Slot3").GetComponent<InvSlotSP>().item = randItem;

        if(randItem == "sword"){
            GameObject.Find("Item").GetComponent<Image>().sprite = sword;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("sword_appear");

        }
        if(randItem == "bow"){
            GameObject.Find("Item").GetComponent<Image>().sprite = bow;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("bow_appear");

        }
         if(randItem == "apple"){
            GameObject.Find("Item").GetComponent<Image>().sprite = apple;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("apple_appear");

        }
         if(randItem == "vampire"){
            GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("vampsword_appear");

        }
        if(randItem == "shield"){
            GameObject.Find("Item").GetComponent<Image>().sprite = shield;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("shield_appear");

        }
        if(randItem == "hammer"){
            GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("hammer_appear");

        }
        if(randItem == "axe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = axe;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("axe_appear");

        }
        if(randItem == "broom"){
            GameObject.Find("Item").GetComponent<Image>().sprite = broom;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("broom_appear");

        }
        
        if(randItem == "pumpkin"){
            GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("pumpkin_appear");

        }
        if(randItem == "skeleaxe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("skeleaxe_appear");

        }
        if(randItem == "zhead"){
            GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("zhead_appear");

        }
        if(randItem == "blood"){
            GameObject.Find("Item").GetComponent<Image>().sprite = blood;
            GameObject.Find("Player1_Slot3").GetComponent<Animator>().Play("blood_appear");

        }
        
    }
                //INVENTORY SLOT4
    else if(GameObject.Find("Player1_Slot4").GetComponent<InvSlotSP>().item == "" ){

       // Last slot tried; if it is filled too, the whole chain is skipped.
       randItem = Deck.deck[Random.Range (0, 6)];
       GameObject.Find("Player1_Slot4").GetComponent<InvSlotSP>().item = randItem;

        if(randItem == "sword"){
            GameObject.Find("Item").GetComponent<Image>().sprite = sword;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("sword_appear");

        }
        if(randItem == "bow"){
            GameObject.Find("Item").GetComponent<Image>().sprite = bow;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("bow_appear");

        }
         if(randItem == "apple"){
            GameObject.Find("Item").GetComponent<Image>().sprite = apple;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("apple_appear");

        }
         if(randItem == "vampire"){
            GameObject.Find("Item").GetComponent<Image>().sprite = vampire;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("vampsword_appear");

        }
        if(randItem == "shield"){
            GameObject.Find("Item").GetComponent<Image>().sprite = shield;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("shield_appear");

        }
        if(randItem == "hammer"){
            GameObject.Find("Item").GetComponent<Image>().sprite = hammer;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("hammer_appear");

        }
        if(randItem == "axe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = axe;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("axe_appear");

        }
        if(randItem == "broom"){
            GameObject.Find("Item").GetComponent<Image>().sprite = broom;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("broom_appear");

        }
        if(randItem == "pumpkin"){
            GameObject.Find("Item").GetComponent<Image>().sprite = pumpkin;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("pumpkin_appear");

        }
        if(randItem == "skeleaxe"){
            GameObject.Find("Item").GetComponent<Image>().sprite = skeleaxe;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("skeleaxe_appear");

        }
        if(randItem == "zhead"){
            GameObject.Find("Item").GetComponent<Image>().sprite = zhead;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("zhead_appear");

        }
        if(randItem == "blood"){
            GameObject.Find("Item").GetComponent<Image>().sprite = blood;
            GameObject.Find("Player1_Slot4").GetComponent<Animator>().Play("blood_appear");

        }
        
    }

    // Gives the chest and appear animations time to play before the boss acts.
    yield return new WaitForSeconds(3.5f);

    // Turn is 1 here in the normal path, because Open only starts this coroutine on turn 1.
    // BossTurn later sets it back to 1 and reopens the chest.
    if(turn == 1){
            turn = 2;
            StartCoroutine("BossTurn");
    }
    else if(turn == 2)
        turn = 1;

   

}





    





    /// <summary>
    /// Public way to start a boss turn directly, without going through the chest. Nothing here
    /// checks turn or chest_openable first.
    /// </summary>
    public void Boss(){

        StartCoroutine("BossTurn");

    }

    /// <summary>
    /// Plays one move for each boss object found by name, in this order: Bats, Jeff, Pumpking,
    /// Jerry, Zombie, Dracula. Each present boss acts in sequence within the same turn, and each
    /// move picks a clip from a string array. Repeated entries raise the chance of that clip; for
    /// example two skip entries out of four give a 50% chance to skip. Health changes come after
    /// waits so they land after the clip has started.
    /// </summary>
    private IEnumerator BossTurn()
    {
        
        // Set again here because Boss can start this coroutine without Open having closed the
        // chest.
        chest_openable = false;

        if(GameObject.Find("Bats"))
        {
            // Default pool when the boss has more than 50 health: attack1 and attack2 at 25% each,
            // skip at 50%.
            string[] Anims = {"bats_attack1", "bats_attack2", "bats_skip", "bats_skip"};
            string Anim = Anims[Random.Range (0, 4)];

            // These three health checks run one after another and each overwrites Anim, so the
            // lowest matching threshold decides. For example, at health 30 the <=50 and <=35
            // checks both match and the final pick comes from the <=35 pool.
            if(GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health <= 50){
                string[] Anims2 = {"bats_attack1", "bats_attack2", "bats_attack3", "bats_skip", "bats_skip"};
                Anim = Anims2[Random.Range (0, 5)];
            }

            // At 35 or less, attack1 drops out and attack3 joins, still with 50% skip.
            if(GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health <= 35){
                string[] Anims3 = {"bats_attack2", "bats_attack3", "bats_skip", "bats_skip"};
                Anim = Anims3[Random.Range (0, 4)];

                
            }

            // At 20 or less, the only attack is attack3, at one chance in three.
            if(GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health <= 20){
                string[] Anims4 = {"bats_attack3", "bats_skip", "bats_skip"};
                Anim = Anims4[Random.Range (0, 3)];

                
            }


            yield return new WaitForSeconds(0.5f);
            bossAnim.Play(Anim);
            //BOSS ATTACK
            yield return new WaitForSeconds(0.5f);
            // A shield on the Player1 health bar absorbs the hit completely and is used up.
            // Otherwise Player1 loses 4 and the boss gains 3.
            if(Anim == "bats_attack1" || Anim == "bats_attack2"){
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=4;
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=3;
                }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

                }

            }

            // The stronger drain: Player1 loses 5 and the boss gains 4, blocked the same way by
            // the shield.
            if(Anim == "bats_attack3"){
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=5;
                    GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=4;
                }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

                }

            }
            
        }

        if(GameObject.Find("Jeff"))
        {
            // Even odds between attacking and skipping.
            string[] Anims = {"jeff_attack1", "jeff_skip"};
            string Anim = Anims[Random.Range (0, 2)];
            yield return new WaitForSeconds(0.5f);
            bossAnim.Play(Anim);
           
            // The boss shield is set on every Jeff turn, including a skip.
            GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield = true;
        
            // After a one second wait both sides lose health: Player1 3 and the boss 5. Player1's
            // shield does not block this; it is only cleared afterwards if it was set.
            if(Anim == "jeff_attack1"){
                yield return new WaitForSeconds(1f);
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=5;
                if(GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield == true){

                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

                }
        
        
            }
      
        }


        if(GameObject.Find("Pumpking"))
        {
            // Two attacks and three skips give a 40% chance to attack, 20% for each attack.
            string[] Anims = {"pumpking_attack1", "pumpking_attack2", "pumpking_skip", "pumpking_skip", "pumpking_skip"};
            string Anim = Anims[Random.Range (0, 5)];
            yield return new WaitForSeconds(0.5f);
            bossAnim.Play(Anim);
            yield return new WaitForSeconds(1f);
            //BOSS ATTACK
                if(Anim == "pumpking_attack1"){
                // The boss gains 4 whether or not the hit is blocked. Only Player1's damage of 3
                // depends on the shield.
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=4;
             if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
            }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

                }
        
            }
                // Two identical hits one second apart, with the shield checked again before each.
                // A shield blocks only the first: with a shield up, the first hit clears it and
                // the second deals 3, while the boss gains 8 in total either way.
                if(Anim == "pumpking_attack2"){
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=4;
             if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
            }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

            }
            yield return new WaitForSeconds(1f);
            GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=4;
             if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
            }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;

            }
                
                }
        
      
        }


            if(GameObject.Find("Jerry"))
        {
            // Seven entries: attack1 2/7, attack2 1/7, skip 4/7.
            string[] Anims = {"jerry_attack1", "jerry_attack1", "jerry_attack2",  "jerry_skip", "jerry_skip", "jerry_skip", "jerry_skip"};
            string Anim = Anims[Random.Range (0, 7)];
            yield return new WaitForSeconds(0.5f);
            bossAnim.Play(Anim);
            yield return new WaitForSeconds(0.5f);
            //BOSS ATTACK
            if(Anim == "jerry_attack1"){
                // Neither Jerry attack reads Player1's shield, and every hit also costs the boss
                // health. Attack1 hits twice 0.3 seconds apart, for a total of 14 off the boss and
                // 20 off Player1.
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=7;
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=10;

                yield return new WaitForSeconds(0.3f);

                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=7;
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=10;

            }

            // A single hit after an extra half second, with the same 7 and 10 amounts as one
            // attack1 hit.
            if(Anim == "jerry_attack2"){
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=7;
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=10;

            }


        }  

          if(GameObject.Find("Zombie"))
        {
            // Even odds between attacking and skipping; both attacks end with the same hit.
            string[] Anims = {"zombie_attack1", "zombie_attack2", "zombie_skip", "zombie_skip" };
            string Anim = Anims[Random.Range (0, 4)];
            yield return new WaitForSeconds(0.5f);
            bossAnim.Play(Anim);
            if(Anim == "zombie_attack1"){
                // The long wait lets the clip reach its impact. The boss then loses 20, and
                // Player1 loses 27 unless the shield absorbs it and is used up.
                yield return new WaitForSeconds(2.3f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=20;
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield)
                {
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=27;
                }
                else
                {
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }

            }

            // Same hit as attack1, but the boss shield is raised 0.5 seconds in, and the hit comes
            // 1.25 seconds later.
            if(Anim == "zombie_attack2"){
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield=true;
                yield return new WaitForSeconds(1.25f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=20;
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield)
                {
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=27;
                }
                else
                {
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                

            }

            
       
        }

         if(GameObject.Find("Dracula"))
        {
            // Ten entries: each of the six attacks has a 10% chance and skip has 40%.
            string[] Anims = {"dracula_attack1", "dracula_attack2", "dracula_attack3", "dracula_attack4", "dracula_attack5", "dracula_attack6", "dracula_skip", "dracula_skip", "dracula_skip", "dracula_skip"};
            string Anim = Anims[Random.Range (0, 10)];
            // Unlike the other bosses, there is no half second wait before the clip plays.
            bossAnim.Play(Anim);
            //BOSS ATTACK
            if(Anim == "dracula_attack1"){
                // The boss gains 3 at once, before the wait. Player1's 4 damage comes 0.75 seconds
                // later and can be blocked by the shield.
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=3;
                yield return new WaitForSeconds(0.75f);
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=4;
                }
                else{
                        GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                
                

            }

            // Same effect as Jeff's attack, but the boss shield is set only on this move. Player1
            // loses 3 and the boss loses 5 regardless of Player1's shield, which is then cleared.
            if(Anim == "dracula_attack2"){
                yield return new WaitForSeconds(0.8f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield=true;
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=5;
                if(GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield == true)
                {

                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                
                

            }


            // Same as a Pumpking hit: the boss gains 4, and Player1 loses 3 unless shielded.
            if(Anim == "dracula_attack3"){
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health+=4;
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=3;
                }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                
            

            }

             // Same as one Jerry hit: the boss loses 7 and Player1 loses 10, with no shield check.
             if(Anim == "dracula_attack4"){
                yield return new WaitForSeconds(0.25f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=7;
                GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=10;
                
                

            }


            // Same amounts as a Zombie attack, but after a 1.5 second wait.
            if(Anim == "dracula_attack5"){
                yield return new WaitForSeconds(1.5f);
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=20;
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=27;
                }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                
                

            }

            // Applied at once with no wait: the boss loses 5 and raises its shield, and Player1
            // loses 5 unless shielded.
            if(Anim == "dracula_attack6"){
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health-=5;
                GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield=true;
                if(!GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield){
                    GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health-=5;
                }
                else{
                     GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield = false;
                }
                
                

            }


           
      
        }

        
        // A final pause after the last boss move; then the chest reopens and the turn returns to
        // 1, which is the only place besides Start where chest_openable is set back to true.
        yield return new WaitForSeconds(0.75f);
        chest_openable = true;
        turn = 1;
    }

}
