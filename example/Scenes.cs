// The scenes, built in code as Unity's scene files would hold them: objects are named after the
// field they fill, buttons after the handler that their onClick calls. Sprites and clips are blank
// placeholders named after what they stand for.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps each scene name to its builder. Engine's Load runs the builder after destroying the old
    /// scene's root objects that are not kept, so every load creates a scene's objects afresh.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["scTitle"] = Title;
        Engine.scenes["scSelect"] = Select;
        // scArigatou has no fields to wire: its script gets only one button for each public
        // method, through Hooks.
        Engine.scenes["scArigatou"] = () => Hooks(Obj("cArigatou").AddComponent<cArigatou>());
        // Only scG01 to scG09 are registered, matching the labels that Select gives its first nine
        // buttons.
        for (int n = 1; n <= 9; n++)
        {
            // Copied on each pass so each lambda keeps its own stage. Capturing n would give every
            // lambda the loop variable's final value, 10.
            int stage = n;
            Engine.scenes["scG0" + n] = () => Stage(stage);
        }
    }

    static void Title()
    {
        var manager = Obj("AudioManager");
        var bgm = Obj("audioSourceBGM", manager).AddComponent<AudioSource>();
        var se = Obj("audioSourceSE", manager).AddComponent<AudioSource>();
        var audio = manager.AddComponent<AudioManager>(); // a second one destroys itself here
        audio.audioSourceBGM = bgm;
        audio.audioSourceSE = se;
        // Clips are made in enum order and named after the members, so the clip at position i
        // bears the i-th enum name; the tests read that name back through Bgm.clip.name.
        audio.bgmList = Enum.GetNames(typeof(AudioManager.BGM)).Select(n => new AudioClip { name = n }).ToArray();
        audio.seList = Enum.GetNames(typeof(AudioManager.SE)).Select(n => new AudioClip { name = n }).ToArray();

        // AddComponent runs Awake at once, before the fields below are set. Start runs later in
        // the same Engine.Frame that called this builder, by which time every field is wired.
        var title = Obj("cTitle").AddComponent<cTitle>();
        title.txtTaiSei = Label(Obj("txtTaiSei", title.gameObject), "1").gameObject; // this build is the trial edition
        title.TextTaiOnly = Label(Obj("TextTaiOnly", title.gameObject), "").gameObject;
        Button("PushStartButton", null, title.PushStartButton);
    }

    static void Select()
    {
        var select = Obj("cSelect").AddComponent<cSelect>();
        // panelOya is a root object, and the ten stage buttons hang under it, so each button's
        // activeInHierarchy follows panelOya's.
        select.panelOya = Obj("panelOya");
        for (int i = 0; i < 10; i++)
        {
            // Copied so that each button's lambda passes its own index, not the loop's final
            // value.
            int stage = i;
            var button = Button("PushButton " + i, select.panelOya, () => select.PushButton(stage));
            button.AddComponent<Image>();
            select.buttonStage[i] = button;
            // Each label names its button's scene: i = 0 gives scG01, i = 8 gives scG09 and i = 9
            // gives scArigatou.
            select.txtStageName[i] = Label(Obj("txtStageName " + i, button), i < 9 ? "scG0" + (i + 1) : "scArigatou").gameObject;
        }
        select.buttonArigatou = Button("PushArigatou", null, select.PushArigatou);
        Button("PushToTitle", null, select.PushToTitle);
        select.ImageDra = Picture(Obj("ImageDra"), "ImageDra").gameObject;
        select.ImageDra2 = Picture(Obj("ImageDra2"), "ImageDra2").gameObject;
    }

    /// <summary>Stage n: sub and main puzzle are c00Gazou and c03OnOff, c00Gazou_For4 and c04Junban,
    /// or c01Numer and c05Col, in turn.</summary>
    static void Stage(int n)
    {
        var messages = Obj("MessageManager").AddComponent<MessageManager>();
        messages.panel = Obj("panel", messages.gameObject);
        messages.message = Label(Obj("message", messages.panel), "");
        // HidePanel sits inside panel, so Host.Press accepts it only while the message panel is
        // active.
        Button("HidePanel", messages.panel, messages.HidePanel);

        var box = Obj("ItemBox").AddComponent<ItemBox>();
        // One box image for each ItemMane.Item member, in enum order, each named "boxes <item>"
        // and given that item's sprite name.
        box.boxes = Enum.GetNames(typeof(ItemMane.Item)).Select(item => Picture(Obj("boxes " + item, box.gameObject), item).gameObject).ToArray();

        var com = Obj("cCom").AddComponent<cCom>();
        com.ItemBoxImage = box.gameObject;
        com.buttonMigi = Button("OnMigiYajirushi", null, com.OnMigiYajirushi);
        com.buttonHidari = Button("OnHidariYajirushi", null, com.OnHidariYajirushi);
        com.buttonModoru = Button("OnShitaYajirushi", null, com.OnShitaYajirushi);
        // A picture with no sprite, so Host prints only its colour.
        com.imageNoClick = Picture(Obj("imageNoClick"), null).gameObject;
        // panelOya holds every pane of the stage (opening screens, rooms and clear screens), so
        // Host.Print nests them all under it.
        var oya = com.panelOya = Obj("panelOya");
        Button("OnOpNextButton", Obj("PaneOP", oya), com.OnOpNextButton);
        Button("OnOpNextButton2", Obj("PaneOP2", oya), com.OnOpNextButton2);
        Button("OnOpNextButton3", Obj("PaneOP3", oya), com.OnOpNextButton3);
        Button("OnOpNextButton4", Obj("PaneOP4", oya), com.OnOpNextButton4);
        var pane00 = Obj("Pane00", oya);
        // Both buttons call one handler, and the string argument, "10" or "20", tells them apart.
        Button("GotToPanel 10", pane00, () => com.GotToPanel("10"));
        Button("GotToPanel 20", pane00, () => com.GotToPanel("20"));
        var pane01 = Obj("Pane01", oya);
        Pickup(ItemMane.Item.MahouNoMoto, pane01);
        Button("OnToMainHint", pane01, com.OnToMainHint);
        Button("OnTaTeKagituki", Obj("Pane02", oya), com.OnTaTeKagituki);
        var pane03 = Obj("Pane03", oya);
        com.ItemSabuMessage = Label(Obj("ItemSabuMessage", pane03), "").gameObject;
        com.ItemSabuInput = Obj("ItemSabuInput", pane03);
        // The key pickup can be pressed, and it is also handed to cCom as ItemKey.
        com.ItemKey = Pickup(ItemMane.Item.Key, pane03);
        Button("OnInputSoutiSecound", pane03, com.OnInputSoutiSecound);
        var pane12 = Obj("Pane12", oya);
        Button("GotoClear2", Obj("PaneClear1", oya), com.GotoClear2);
        Button("GotoClear3", Obj("PaneClear2", oya), com.GotoClear3);
        Button("GotoClear4", Obj("PaneClear3", oya), com.GotoClear4);
        Button("PushStageSelect", Obj("PaneClear4", oya), com.PushStageSelect);

        // Picks the puzzle pair by stage. n = 1, 4, 7 give kind 0, n = 2, 5, 8 give kind 1, and n
        // = 3, 6, 9 give kind 2; for n = 5, (5 - 1) % 3 = 1, which builds c00Gazou_For4 and
        // c04Junban.
        int kind = (n - 1) % 3;
        // The sub puzzle goes under ItemSabuInput and the main one under Pane12. Each builder
        // returns the UnityEvent it stored as the puzzle's ClearedAction.
        var sub = kind == 0 ? Gazou(com.ItemSabuInput) : kind == 1 ? Gazou4(com.ItemSabuInput) : Numer(com.ItemSabuInput);
        var main = kind == 0 ? OnOff(pane12) : kind == 1 ? Junban(pane12) : Col(pane12);
        // Connects the clears to cCom: ClearSyoriSub for the sub puzzle and ClearSyori for the
        // main one. Nothing else listens to these events.
        sub.AddListener(com.ClearSyoriSub);
        main.AddListener(com.ClearSyori);

        // Finds the stage script by name in the assembly that holds cCom (cG05 for n = 5). Hooks
        // then gives it one button for each public method it declares.
        Hooks((MonoBehaviour)Obj("cG0" + n).AddComponent(typeof(cCom).Assembly.GetType("cG0" + n)));
    }

    static UnityEvent Gazou(GameObject parent)
    {
        var puzzle = Obj("c00Gazou", parent).AddComponent<c00Gazou>();
        // Positions returns the three button objects. An Image is added to each, and those Images
        // become the puzzle's button array.
        puzzle.button = Positions(puzzle, "onClickButton", puzzle.onClickButton).Select(b => b.AddComponent<Image>()).ToArray();
        puzzle.markSource = Sprites("Gazou01", "Gazou02", "Gazou03");
        puzzle.clearMarks = new[] { c00Gazou.Mark.Gazou01, c00Gazou.Mark.Gazou02, c00Gazou.Mark.Gazou03 };
        // The check button, like the position buttons, carries the puzzle type in its name. A
        // stage holds two puzzles, and Host.Find returns only the first object with a given name.
        Button("c00Gazou onCheckButton", puzzle.gameObject, puzzle.onCheckButton);
        return puzzle.ClearedAction = new UnityEvent();
    }

    static UnityEvent Gazou4(GameObject parent)
    {
        var puzzle = Obj("c00Gazou_For4", parent).AddComponent<c00Gazou_For4>();
        puzzle.button = Positions(puzzle, "onClickButton", puzzle.onClickButton).Select(b => b.AddComponent<Image>()).ToArray();
        puzzle.markSource = Sprites("Gazou01", "Gazou02", "Gazou03", "Gazou04");
        // Four sprites are given but there are still three positions; this target order begins
        // with Gazou04.
        puzzle.clearMarks = new[] { c00Gazou_For4.Mark.Gazou04, c00Gazou_For4.Mark.Gazou01, c00Gazou_For4.Mark.Gazou02 };
        Button("c00Gazou_For4 onCheckButton", puzzle.gameObject, puzzle.onCheckButton);
        return puzzle.ClearedAction = new UnityEvent();
    }

    static UnityEvent Numer(GameObject parent)
    {
        var puzzle = Obj("c01Numer", parent).AddComponent<c01Numer>();
        // Each position button also carries a Text that starts at "0"; the target is 1, 2, 3.
        puzzle.InNumTextObj = Positions(puzzle, "onClickButton", puzzle.onClickButton).Select(b => Label(b, "0")).ToArray();
        puzzle.seikai_num = new[] { 1, 2, 3 };
        Button("c01Numer onCheckButton", puzzle.gameObject, puzzle.onCheckButton);
        return puzzle.ClearedAction = new UnityEvent();
    }

    static UnityEvent OnOff(GameObject parent)
    {
        var puzzle = Obj("c03OnOff", parent).AddComponent<c03OnOff>();
        // No check button is built for c03OnOff: its PushButton handler takes the position, and
        // ClearedAction is the puzzle's only link out.
        puzzle.InImageOnOff = Positions(puzzle, "PushButton", puzzle.PushButton).Select(b => b.AddComponent<Image>()).ToArray();
        puzzle.clearOnOff = new[] { true, false, true };
        // All three start off, against the target true, false, true.
        puzzle.bOnOffNow = new bool[3];
        return puzzle.ClearedAction = new UnityEvent();
    }

    static UnityEvent Junban(GameObject parent)
    {
        var puzzle = Obj("c04Junban", parent).AddComponent<c04Junban>();
        Positions(puzzle, "PushButton", puzzle.PushButton);
        puzzle.MissText = Label(Obj("MissText", puzzle.gameObject), "");
        // The target order is 2, 0, 1, and inputJunban starts as three zeros.
        puzzle.clearJunban = new[] { 2, 0, 1 };
        puzzle.inputJunban = new int[3];
        return puzzle.ClearedAction = new UnityEvent();
    }

    static UnityEvent Col(GameObject parent)
    {
        var puzzle = Obj("c05Col", parent).AddComponent<c05Col>();
        puzzle.InImageColor = Positions(puzzle, "onClickButton", puzzle.onClickButton).Select(b => b.AddComponent<Image>()).ToArray();
        // All three start RED, against the target BLUE, YELLOW, GREEN.
        puzzle.currentCOLOR = new[] { c05Col.SEL_COLOR.RED, c05Col.SEL_COLOR.RED, c05Col.SEL_COLOR.RED };
        puzzle.clearCOLOR = new[] { c05Col.SEL_COLOR.BLUE, c05Col.SEL_COLOR.YELLOW, c05Col.SEL_COLOR.GREEN };
        Button("c05Col onCheckButton", puzzle.gameObject, puzzle.onCheckButton);
        return puzzle.ClearedAction = new UnityEvent();
    }

    /// <summary>A puzzle's three position buttons, "puzzle handler 0" to "puzzle handler 2".</summary>
    static GameObject[] Positions(MonoBehaviour puzzle, string handler, Action<int> onClick) =>
        Enumerable.Range(0, 3).Select(i => Button($"{puzzle.GetType().Name} {handler} {i}", puzzle.gameObject, () => onClick(i))).ToArray();

    /// <summary>A pickup named after its item, pressed to take it.</summary>
    static GameObject Pickup(ItemMane.Item item, GameObject parent)
    {
        // Declared before the button so the click lambda can capture it. The lambda reads mane
        // only at click time, after the assignment below.
        ItemMane mane = null;
        var pickup = Button(item.ToString(), parent, () => mane.OnThis());
        Picture(pickup, item.ToString());
        // Any Awake of ItemMane runs inside AddComponent, before item is set on the next line.
        mane = pickup.AddComponent<ItemMane>();
        mane.item = item;
        return pickup;
    }

    /// <summary>One button for each public method that the script declares, named after it.</summary>
    static void Hooks(MonoBehaviour script)
    {
        // DeclaredOnly leaves out inherited members such as StartCoroutine, and each button
        // invokes its method with no arguments. The foreach variable is fresh on each pass, so
        // each lambda keeps its own method. In scArigatou, buttons such as SEKATI and
        // PushSelectButton exist only through this.
        foreach (var hook in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            Button(hook.Name, script.gameObject, () => hook.Invoke(script, null));
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root. The Transform setter also adds it to the
        // parent's child list, which Print, GetChild and DestroyTree walk.
        go.transform.parent = parent?.transform;
        return go;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        var go = Obj(name, parent);
        // Host.Press invokes this onClick only after checking that the object is shown and the
        // button is interactable.
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static Text Label(GameObject go, string text)
    {
        var label = go.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(GameObject go, string sprite)
    {
        var image = go.AddComponent<Image>();
        // With a null name no sprite is set, and Host prints only the image's colour.
        if (sprite != null) image.sprite = new Sprite { name = sprite };
        return image;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();
}
