/*
 * Lets the player build a six-slot deck from menu buttons, and greys out special items that are
 * still locked. Each frame, Update copies Deck's unlock flags onto overlay objects. It also
 * records in allowedDeck whether any deck slot is still empty. OnClick reads the clicked object's
 * name, maps it to an item string, and writes that string into the first empty slot of Deck.deck
 * unless it is already there. Six special items also need their Deck flag set. ItemCheck is the
 * shared linear search both methods rely on.
 */
using UnityEngine;
using UnityEngine.UI;  // Required when using UI elements.

public class DeckItems : MonoBehaviour
{
    /// <summary>
    /// Overlay objects sit over a special item's button; each is shown while its Deck flag is false
    /// and hidden once the flag is true.
    /// </summary>
    public GameObject vampswordOverlay;
    public GameObject broomOverlay;
    public GameObject pumpkinOverlay;
    public GameObject skeleaxeOverlay;
    public GameObject zheadOverlay;
    public GameObject bloodOverlay;
    /// <summary>
    /// Static, so other scripts can read it without a reference. It is true while at least one of
    /// the six slots holds "". Example: sword, bow, apple, axe, hammer and "" gives true; once slot
    /// 5 is filled it becomes false on the next frame.
    /// </summary>
    public static bool allowedDeck;

    // Update is called once per frame
    void Update()
    {
        // Searching for the empty string asks whether any slot is still free, not whether an item
        // is present.
        allowedDeck = ItemCheck("");
        // These lines run every frame, so the overlays follow Deck's flags as soon as they change,
        // with no event needed. Each overlay is visible exactly while its item is locked.
        if (!Deck.vampsword) { vampswordOverlay.SetActive(true); } else { vampswordOverlay.SetActive(false); }
        if (!Deck.broom) { broomOverlay.SetActive(true); } else { broomOverlay.SetActive(false); }
        if (!Deck.pumpkin) { pumpkinOverlay.SetActive(true); } else { pumpkinOverlay.SetActive(false); }
        if (!Deck.skeleaxe) { skeleaxeOverlay.SetActive(true); } else { skeleaxeOverlay.SetActive(false); }
        if (!Deck.zhead) { zheadOverlay.SetActive(true); } else { zheadOverlay.SetActive(false); }
        if (!Deck.blood) { bloodOverlay.SetActive(true); } else { bloodOverlay.SetActive(false); }
    }

    // Called when button clicked.
    public void OnClick()
    {
        // The branch is chosen by the name of the GameObject this script sits on, so each button's
        // object must be named exactly one of the strings compared below; any other name makes the
        // click do nothing.
        string me = name;
        if (me == "Sword") // Determine which button was clicked.
        {
            // The ItemCheck guard keeps each item in the deck at most once; clicking an item that
            // is already placed changes nothing.
            if (!ItemCheck("sword"))
            {
                // Slots are tried in order 0 to 5 and only the first empty one is filled. With
                // slots 0 and 2 empty, the sword goes into 0. If all six hold items, the click is
                // silently ignored.
                if (Deck.deck[0] == "") { Deck.deck[0] = "sword"; } // Set first empty slot in deck to this type of item.
                else if (Deck.deck[1] == "") { Deck.deck[1] = "sword"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "sword"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "sword"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "sword"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "sword"; }
            }
        }
        else if (me == "Bow"){
            // Basic items have no unlock flag, so only the duplicate check applies.
            if (!ItemCheck("bow"))
            {
                if (Deck.deck[0] == "") { Deck.deck[0] = "bow"; }
                else if (Deck.deck[1] == "") { Deck.deck[1] = "bow"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "bow"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "bow"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "bow"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "bow"; }
            }
        }
        else if (me == "Apple")
        {
            if (!ItemCheck("apple"))
            {
                if (Deck.deck[0] == "") { Deck.deck[0] = "apple"; }
                else if (Deck.deck[1] == "") { Deck.deck[1] = "apple"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "apple"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "apple"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "apple"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "apple"; }
            }
        }
        else if (me == "Axe")
        {
            if (!ItemCheck("axe"))
            {
                if (Deck.deck[0] == "") { Deck.deck[0] = "axe"; }
                else if (Deck.deck[1] == "") { Deck.deck[1] = "axe"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "axe"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "axe"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "axe"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "axe"; }
            }
        }
        else if (me == "Hammer"){
            if (!ItemCheck("hammer"))
            {
                if (Deck.deck[0] == "") { Deck.deck[0] = "hammer"; }
                else if (Deck.deck[1] == "") { Deck.deck[1] = "hammer"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "hammer"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "hammer"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "hammer"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "hammer"; }
            }
        }
        else if (me == "Shield")
        {
            if (!ItemCheck("shield"))
            {
                if (Deck.deck[0] == "") { Deck.deck[0] = "shield"; }
                else if (Deck.deck[1] == "") { Deck.deck[1] = "shield"; }
                else if (Deck.deck[2] == "") { Deck.deck[2] = "shield"; }
                else if (Deck.deck[3] == "") { Deck.deck[3] = "shield"; }
                else if (Deck.deck[4] == "") { Deck.deck[4] = "shield"; }
                else if (Deck.deck[5] == "") { Deck.deck[5] = "shield"; }
            }
        }
        else if (me == "VampSword")
        {
            // Special items are first gated on their Deck unlock flag. While the flag is false the
            // click is ignored, which matches the overlay Update shows over the button.
            if (Deck.vampsword)
            {
                // The button name and the stored string differ here: the VampSword button stores
                // "vampire", the string InvSlotSP compares against.
                if (!ItemCheck("vampire")) {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "vampire"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "vampire"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "vampire"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "vampire"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "vampire"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "vampire"; }
                }
            }
        }
        else if (me == "Broom")
        {
            if (Deck.broom)
            {
                if (!ItemCheck("broom"))
                {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "broom"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "broom"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "broom"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "broom"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "broom"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "broom"; }
                }
            }
        }
        else if (me == "Pumpkin")
        {
            if (Deck.pumpkin)
            {
                if (!ItemCheck("pumpkin"))
                {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "pumpkin"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "pumpkin"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "pumpkin"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "pumpkin"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "pumpkin"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "pumpkin"; }
                }
            }
        }
        else if (me == "SkeleAxe")
        {
            if (Deck.skeleaxe)
            {
                if (!ItemCheck("skeleaxe"))
                {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "skeleaxe"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "skeleaxe"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "skeleaxe"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "skeleaxe"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "skeleaxe"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "skeleaxe"; }
                }
            }
        }
        else if (me == "Zombie")
        {
            // The Zombie button is gated on the zhead flag and stores "zhead", not its own name.
            if (Deck.zhead)
            {
                if (!ItemCheck("zhead"))
                {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "zhead"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "zhead"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "zhead"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "zhead"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "zhead"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "zhead"; }
                }
            }
        }
        else if (me == "Blood")
        {
            if (Deck.blood)
            {
                if (!ItemCheck("blood"))
                {
                    if (Deck.deck[0] == "") { Deck.deck[0] = "blood"; }
                    else if (Deck.deck[1] == "") { Deck.deck[1] = "blood"; }
                    else if (Deck.deck[2] == "") { Deck.deck[2] = "blood"; }
                    else if (Deck.deck[3] == "") { Deck.deck[3] = "blood"; }
                    else if (Deck.deck[4] == "") { Deck.deck[4] = "blood"; }
                    else if (Deck.deck[5] == "") { Deck.deck[5] = "blood"; }
                }
            }
        }
    }
    /// <summary>
    /// Returns true as soon as any of the six slots equals item by string value, checking slot 0
    /// first. Only indices 0 to 5 are read, so Deck.deck must hold at least six entries. Passing ""
    /// turns this into a free-slot test.
    /// </summary>
    public bool ItemCheck(string item)
    {
        if (Deck.deck[0] == item) { return true; }
        else if (Deck.deck[1] == item) { return true; }
        else if (Deck.deck[2] == item) { return true; }
        else if (Deck.deck[3] == item) { return true; }
        else if (Deck.deck[4] == item) { return true; }
        else if (Deck.deck[5] == item) { return true; }
        // Reached only when none of the six slots matched.
        return false;
    }
}
