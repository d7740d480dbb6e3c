// The scene list that Unity's build settings hold: each scene built in code with the objects and Inspector values that the scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps list positions equal to build indices: Menu 0, Game 1, Items 2,
        // Deck 3, Modes 4, Multiplayer 5, then the six bosses 6 to 11.
        Engine.Scenes.Clear();
        Add("Menu", Menu);
        Add("Game", Game);
        Add("Items", Items);
        Add("Deck", DeckScene);
        Add("Modes", Modes);
        Add("Multiplayer", Multiplayer);
        // Each lambda captures its own loop variable, so each boss scene is built with its own
        // name, which is also the name of its boss object.
        foreach (var boss in new[] { "Bats", "Jeff", "Pumpking", "Jerry", "Zombie", "Dracula" }) Add(boss, () => Boss(boss));
    }

    static void Add(string name, Action build)
    {
        // The index is read before the add, so it equals the entry's position and is printed as
        // "scene N NAME" each time the scene loads.
        int index = Engine.Scenes.Count;
        Engine.Scenes.Add(new KeyValuePair<string, Action>(name, () =>
        {
            Console.WriteLine("scene " + index + " " + name);
            build();
        }));
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        // Objects made inactive here are hidden from GameObject.Find, and their behaviours get no
        // Awake, Start or Update until they and their parents are active.
        o.SetActive(active);
        return o;
    }

    static T With<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static GameObject Click(GameObject o, UnityAction click)
    {
        o.AddComponent<Button>().onClick.AddListener(click);
        return o;
    }

    static Play PlayButton(string name, GameObject parent = null)
    {
        var play = With<Play>(name, parent);
        // The Play component's Play_ becomes the button's click, so "click NAME" on the host calls
        // it.
        Click(play.gameObject, play.Play_);
        return play;
    }

    /// <summary>Sets a field as the Inspector does, private [SerializeField] ones too.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Gives every Sprite field a blank placeholder named after it.</summary>
    static void Sprites(object target)
    {
        // Only public Sprite fields are filled, each with a sprite named after the field in lower
        // case, e.g. a field Opened gets the sprite opened, which show prints.
        foreach (var f in target.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite))) f.SetValue(target, new Sprite(f.Name.ToLower()));
    }

    static T Bar<T>(string name, int side, GameObject panel) where T : Component, new()
    {
        // The bar, its slider object (Slider1 or Slider2) and the panel are all root objects. The
        // slider's GameObject, not the Slider, goes into the field Slider, and the result panel
        // into winloose.
        var bar = With<T>(name);
        Set(bar, "Slider", With<Slider>("Slider" + side).gameObject);
        Set(bar, "winloose", panel);
        return bar;
    }

    static void Menu()
    {
        PlayButton("Deck");
        PlayButton("Items");
        PlayButton("Reset");
        var settings = With<Settings>("Settings");
        settings.brSlider = With<Slider>("Brightness", settings.gameObject).gameObject;
    }

    static void Items()
    {
        var canvas = Obj("Canvas");
        With<Image>("Image", canvas);
        var buttons = new List<Play> { PlayButton("Deck_1", canvas) };
        var deck_1 = Obj("deck_1", canvas, false);
        // Canvas1 starts inactive, so ImageHW, Deck_ and deck_ under it cannot be found or clicked
        // until it is activated. deck_1 also starts hidden.
        var canvas1 = Obj("Canvas1", null, false);
        With<Image>("ImageHW", canvas1);
        buttons.Add(PlayButton("Deck_", canvas1));
        var deck_ = Obj("deck_", canvas1, false);
        buttons.AddRange(new[] { "List", "HalloweenList", "ToDeck", "Back" }.Select(n => PlayButton(n)));
        // All six Play buttons share the same four references, whichever canvas they sit on.
        foreach (var play in buttons)
        {
            play.canvas = canvas;
            play.canvas1 = canvas1;
            play.deck_ = deck_;
            play.deck_1 = deck_1;
        }
    }

    static void DeckScene()
    {
        var deck = With<Deck>("Deck");
        deck.infoText = With<TextMeshProUGUI>("Info").gameObject;
        var items = new[] { "Sword", "Bow", "Apple", "Axe", "Hammer", "Shield", "VampSword", "Broom", "Pumpkin", "SkeleAxe", "Zombie", "Blood" }
            .Select(n => With<DeckItems>(n)).ToList();
        // Overlay i becomes a child of items[6 + i], so vampswordOverlay sits under VampSword and
        // bloodOverlay under Blood.
        var overlays = new[] { "vampsword", "broom", "pumpkin", "skeleaxe", "zhead", "blood" }
            .Select((n, i) => With<Image>(n + "Overlay", items[6 + i].gameObject).gameObject).ToList();
        foreach (var item in items)
        {
            Click(item.gameObject, item.OnClick);
            // Every item gets all six overlays, not only its own, set into fields named exactly as
            // the overlay objects, such as vampswordOverlay.
            foreach (var overlay in overlays) Set(item, overlay.name, overlay);
        }
        for (int i = 1; i <= 6; i++)
        {
            var slot = With<Image>(i.ToString()).gameObject.AddComponent<DeckEquipped>();
            Sprites(slot);
            Click(slot.gameObject, slot.OnClick);
        }
        PlayButton("Middle_Slot").allowedText = Obj("allowedText", null, false);
        PlayButton("Back");
    }

    static void Modes()
    {
        // Mode buttons use lower-case boss names, unlike the boss scenes, plus normal and Back.
        foreach (var name in new[] { "bats", "jeff", "pumpking", "jerry", "zombie", "dracula", "normal", "Back" }) PlayButton(name);
    }

    static void Multiplayer()
    {
        var menu = With<MenuController>("MenuController");
        menu.gameObject.AddComponent<PhotonView>();
        // ConnectPanel starts inactive. It and both inputs go into private fields by name.
        Set(menu, "ConnectPanel", Obj("ConnectPanel", null, false));
        Set(menu, "createInput", With<InputField>("CreateInput"));
        Set(menu, "joinInput", With<InputField>("JoinInput"));
        Click(Obj("Create"), menu.CreateGame);
        Click(Obj("Join"), menu.JoinGame);
        foreach (var name in new[] { "mpnormal", "mpshuffle", "mpeverything" }) Obj(name).AddComponent<Button>();
        PlayButton("Back");
    }

    static void Game()
    {
        var chest = With<Chest>("Chest");
        // The network layer delivers an incoming RPC to the first object with that name that has a
        // PhotonView. So Chest, the slots, the healthbars and Leave need the same names in every
        // player's copy of this scene.
        chest.gameObject.AddComponent<PhotonView>();
        chest.anim = chest.gameObject.AddComponent<Animator>();
        Sprites(chest);
        Click(chest.gameObject, chest.Open);
        foreach (var name in new[] { "Hightlight1", "Hightlight2", "Item" }) With<Image>(name);
        // Eight slots, Player1_Slot1 to Player2_Slot4, each with its own PhotonView and Animator
        // and with UseItem as its click.
        for (int side = 1; side <= 2; side++)
            for (int i = 1; i <= 4; i++)
            {
                var slot = With<InventorySlot>("Player" + side + "_Slot" + i);
                slot.gameObject.AddComponent<PhotonView>();
                slot.anim = slot.gameObject.AddComponent<Animator>();
                Click(slot.gameObject, slot.UseItem);
            }
        var panel = Obj("Result", null, false);
        Obj("Win", panel);
        Obj("Loose", panel);
        for (int side = 1; side <= 2; side++)
        {
            var bar = Bar<Player>("Player" + side + "_Healthbar", side, panel);
            bar.gameObject.AddComponent<PhotonView>();
            With<Image>("Fill" + side, bar.Slider);
        }
        With<Image>("Shield1");
        With<Image>("Shield2");
        PlayButton("Leave").gameObject.AddComponent<PhotonView>();
    }

    static void Boss(string name)
    {
        // The ChestSP component lives on an object named Empty. The clickable Chest object holds
        // only the animator, so "click Chest" calls ChestSP.Open.
        var chest = With<ChestSP>("Empty");
        Sprites(chest);
        var chestObject = Obj("Chest");
        chest.anim = chestObject.AddComponent<Animator>();
        Click(chestObject, chest.Open);
        foreach (var image in new[] { "Hightlight1", "Hightlight2", "Item", "Shield1", "Shield2" }) With<Image>(image);
        for (int i = 1; i <= 4; i++)
        {
            var slot = With<InvSlotSP>("Player1_Slot" + i);
            slot.anim = slot.gameObject.AddComponent<Animator>();
            Click(slot.gameObject, slot.UseItem);
        }
        var panel = Obj("Result", null, false);
        foreach (var result in new[] { "Win", "Loose", "Tie" }) Obj(result, panel);
        Bar<PlayerSP>("Player1_Healthbar", 1, panel);
        // Side 1 is the player and side 2 the boss. Both share one result panel, which here also
        // has Tie.
        Bar<BossSP>("Player2_Healthbar", 2, panel);
        // The boss object is named after its scene, e.g. Jeff. Only Bats gets the two small bat
        // children.
        var boss = Obj(name);
        chest.bossAnim = boss.AddComponent<Animator>();
        if (name == "Bats")
        {
            Obj("Smallbat1", boss);
            Obj("Smallbat2", boss);
        }
        PlayButton("Back");
    }
}
