/*
 * Shows the item held by one deck slot as the sprite of this GameObject's Image, and empties that
 * slot when clicked. The GameObject's name, "1" to "6", picks index 0 to 5 of the static Deck.deck
 * array. Update redraws the sprite every frame from that array, so any change to it, including one
 * made by OnClick, shows on a later frame. OnClick writes the empty string, which Update turns
 * into the None sprite and which Deck saves and leaves out of its totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckEquipped : MonoBehaviour
{
    /// <summary>
    /// Used when the slot holds the empty string. Each other field pairs with one item name in
    /// Update's switches.
    /// </summary>
    public Sprite None;
    public Sprite Sword;
    public Sprite Bow;
    public Sprite Apple;
    public Sprite Axe;
    public Sprite Hammer;
    public Sprite Shield;
    public Sprite Vampire;
    public Sprite Broom;
    public Sprite Pumpkin;
    public Sprite Skeleaxe;
    public Sprite Zhead;
    public Sprite Blood;

    /// <summary>
    /// Runs every frame and compares the name with each of the six labels in turn. At most one
    /// block matches, and an object with any other name is left untouched. Every block expects an
    /// Image component on this same GameObject.
    /// </summary>
    void Update()
    {
        // Name "1" shows slot index 0.
        if (gameObject.name == "1")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[0])
            {
                case "sword":
                    // Looks the Image up again each time this case runs, rather than keeping a
                    // reference.
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                // "vampire" is the name this item has in the deck array, while Deck keeps its
                // unlock flag under the PlayerPrefs key VampireSword.
                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                // The empty string is the value OnClick writes, so a cleared slot shows the None
                // sprite.
                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
        // Name "2" reads slot index 1. Its switch body repeats the one for slot 1, so a sprite
        // change must be made in all six copies.
        if (gameObject.name == "2")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[1])
            {
                case "sword":
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
        // Name "3" reads slot index 2.
        if (gameObject.name == "3")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[2])
            {
                case "sword":
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
        // Name "4" reads slot index 3.
        if (gameObject.name == "4")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[3])
            {
                case "sword":
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
        // Name "5" reads slot index 4.
        if (gameObject.name == "5")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[4])
            {
                case "sword":
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
        // Name "6" reads slot index 5, the last entry of the six-element array.
        if (gameObject.name == "6")
        {
            //Checks if it is on and assigns options for it
            switch (Deck.deck[5])
            {
                case "sword":
                    gameObject.GetComponent<Image>().sprite = Sword;
                    break;

                case "bow":
                    gameObject.GetComponent<Image>().sprite = Bow;
                    break;

                case "apple":
                    gameObject.GetComponent<Image>().sprite = Apple;
                    break;

                case "axe":
                    gameObject.GetComponent<Image>().sprite = Axe;
                    break;

                case "hammer":
                    gameObject.GetComponent<Image>().sprite = Hammer;
                    break;

                case "shield":
                    gameObject.GetComponent<Image>().sprite = Shield;
                    break;

                case "vampire":
                    gameObject.GetComponent<Image>().sprite = Vampire;
                    break;

                case "broom":
                    gameObject.GetComponent<Image>().sprite = Broom;
                    break;

                case "pumpkin":
                    gameObject.GetComponent<Image>().sprite = Pumpkin;
                    break;

                case "skeleaxe":
                    gameObject.GetComponent<Image>().sprite = Skeleaxe;
                    break;

                case "zhead":
                    gameObject.GetComponent<Image>().sprite = Zhead;
                    break;

                case "blood":
                    gameObject.GetComponent<Image>().sprite = Blood;
                    break;

                case "":
                    gameObject.GetComponent<Image>().sprite = None;
                    break;
            }
        }
    }

    /// <summary>
    /// Clears the slot that this GameObject's name maps to by writing the empty string into
    /// Deck.deck. The sprite and stats are not touched here. On a later Update this object shows
    /// None, and Deck.Update drops the slot from its totals and saves the empty value under the
    /// matching DeckItem key.
    /// </summary>
    public void OnClick()
    {
        //Remove item from deck
        switch (gameObject.name)
        {
            // Name "1" clears index 0. The name-to-index pairs here must stay in step with the
            // blocks in Update.
            case "1":
                // Only the array entry changes here. The PlayerPrefs key DeckItem1 keeps the old
                // name until Deck.Update saves again.
                Deck.deck[0] = "";
                break;

            case "2":
                Deck.deck[1] = "";
                break;

            case "3":
                Deck.deck[2] = "";
                break;

            case "4":
                Deck.deck[3] = "";
                break;

            case "5":
                Deck.deck[4] = "";
                break;

            // Clearing slot 6 leaves the other five untouched. Deck still divides by six, so
            // emptying any slot lowers every average it shows.
            case "6":
                Deck.deck[5] = "";
                break;
        }
    }
}
