// Scenes 0-3 and the prefabs, built in code: the scripts on their objects, under the names the code looks up,
// with their fields and UI events wired as Unity's inspector would hold them. Art is a named blank Sprite.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every scene builder and the prefab maker live here, and each returns nothing: the objects they
/// make are found later by name (GameObject.Find) or reached through the fields the builders fill
/// in.
/// </summary>
public static class scenes
{
    // Every root object the host made (scenes only), so show can walk what is in play.
    public static readonly List<GameObject> roots = new List<GameObject>();

    // Board corners in world units (= screen units): cell (x, y) is 150 apart, row 0 on top; the rod's grid top lies above it.
    public const float Left = -375, Top = 450, GridTop = 560, WaterTop = 900;

    /// <summary>
    /// Each builder is only handed to SceneManager.AddScene under its build index here and runs
    /// later, when that index is loaded. Program.Main calls this before Boot, whose LoadScene(0)
    /// needs scene 0 to be registered.
    /// </summary>
    public static void Register()
    {
        // Scenes 0 and 1 are a single root object carrying its script; what they load next is up
        // to those scripts.
        Add(0, "prepreloader", () => O("prepreloader").A<prepreloader>());
        Add(1, "preloader", () => O("preloader").A<preloader>());
        Add(2, "mainMenu", MainMenu);
        Add(3, "level", Level);
    }

    // A scene's builder runs after the last scene's objects are gone: roots keeps only what survived (DontDestroyOnLoad).
    static void Add(int index, string name, Action build) => SceneManager.AddScene(index, name, () => { roots.RemoveAll(r => !r); build(); });

    /// <summary>
    /// A snapshot of the game's writable static fields, taken on the first Boot and keyed by field,
    /// so every later Boot can write the same first values back.
    /// </summary>
    static Dictionary<FieldInfo, object> statics;

    // A fresh start, as a new run of the app: engine cleared, the game's static fields back to their first values,
    // Random seeded (the same commands give the same boards), then scene 0 loaded.
    public static void Boot(int seed = 1)
    {
        Engine.Reset();
        // The snapshot is taken once only; taking it again on a later Boot would capture whatever
        // the previous run left in the fields.
        if (statics == null)
        {
            statics = new Dictionary<FieldInfo, object>();
            // Only global-namespace types in grid's assembly that derive from MonoBehaviour are
            // scanned, so static fields on other classes are not part of the reset.
            foreach (var t in typeof(grid).Assembly.GetTypes())
                if (t.Namespace == null && typeof(MonoBehaviour).IsAssignableFrom(t))
                {
                    // Forces the class constructor to run before the fields are read, so the
                    // snapshot holds the values its initializers set.
                    RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    // Constants (IsLiteral) and readonly fields (IsInitOnly) are left out: the
                    // first cannot be set at all and the second are skipped from both the snapshot
                    // and the restore.
                    foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
                }
        }
        // Restores each saved value, including on the very first Boot, where it writes back what
        // was just read.
        foreach (var kv in statics) kv.Key.SetValue(null, kv.Value);
        // Seeded before the load so that anything scene 0 or later draws from Random follows from
        // this seed; the default is 1.
        UnityEngine.Random.InitState(seed);
        // Steps one frame right after the load so the first command read by Main does not run
        // before scene 0 has had a frame.
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    /// <summary>
    /// With a parent the object is nested and not listed; without one it is a scene root and goes
    /// into roots. x and y are local to the parent, z is always 0.
    /// </summary>
    static GameObject O(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // SetParent with false keeps the local transform, so the localPosition set next is
        // relative to the parent, not the world.
        if (parent) g.transform.SetParent(parent, false); else roots.Add(g);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Shorthand for AddComponent that returns the new component, letting builders chain
    /// O(...).A&lt;T&gt;().
    /// </summary>
    static T A<T>(this GameObject g) where T : Component => g.AddComponent<T>();
    /// <summary>
    /// Deactivates and hands back the same object, so it can wrap an expression, e.g. goalSlots[i]
    /// = Off(im.gameObject).
    /// </summary>
    static GameObject Off(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// A sprite carrying only a name; show prints that name for an Image whose sprite is set.
    /// </summary>
    static Sprite S(string name) => new Sprite { name = name };

    /// <summary>
    /// n sprites named name0 to name(n-1): Ss("sky", 4) gives sky0, sky1, sky2, sky3.
    /// </summary>
    static Sprite[] Ss(string name, int n)
    {
        var a = new Sprite[n];
        for (int i = 0; i < n; i++) a[i] = S(name + i);
        return a;
    }

    static Text Txt(string name, Transform parent, string text = "")
    {
        var t = O(name, parent).A<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent, float x = 0, float y = 0) => O(name, parent, x, y).A<Image>();

    /// <summary>
    /// The Button sits on an Image object whose sprite stays unset, so show prints no image line
    /// for it; the click listener is optional.
    /// </summary>
    static Button Btn(string name, Transform parent, UnityAction click = null)
    {
        var b = Img(name, parent).gameObject.A<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main looks for; z of -10 puts the camera in front of the z
    /// = 0 plane everything else is built on.
    /// </summary>
    static GameObject Cam()
    {
        var c = O("Main Camera");
        c.tag = "MainCamera";
        c.transform.localPosition = new Vector3(0, 0, -10);
        c.A<Camera>();
        return c;
    }

    static Transform Canvas()
    {
        var c = O("Canvas");
        c.A<Canvas>();
        return c.transform;
    }

    // Sky with its Animator and the background prop groups.
    static skySpriteChange Sky(Transform canvas)
    {
        // The sky is an Image under the canvas, so it takes part in show like any other UI object.
        var sky = Img("SkyContainer", canvas).gameObject;
        sky.A<Animator>();
        var s = sky.A<skySpriteChange>();
        s.skySprites = Ss("sky", 4);
        s.props = O("BGProps", canvas).A<BGProps>();
        // These four children are the groups BGProps.spawnProps switches between: spawnProps(2)
        // shows props2 and hides props0, props1 and props3.
        for (int i = 0; i < 4; i++) O("props" + i, s.props.transform);
        return s;
    }

    // A full-screen fade with an Animator, closed until a script opens it.
    static GameObject FadePanel(Transform canvas)
    {
        // Created inactive; a script has to activate it before its Animator does anything.
        var f = Img("fadePanel", canvas).gameObject;
        f.A<Animator>();
        return Off(f);
    }

    static Slider Slide(string name, Transform parent)
    {
        var s = O(name, parent).A<Slider>();
        // Set to 1 before any listener is added (those come in MainMenu), so this first value
        // raises nothing in settingsPanel or sfxmanager.
        s.value = 1;
        return s;
    }

    /// <summary>
    /// Builds scene 2. levelManager, BGM, SFX and sfxManager are roots of their own, apart from the
    /// canvas.
    /// </summary>
    static void MainMenu()
    {
        Cam();
        var lm = O("levelManager").A<levelManager>();
        lm.starAudio = lm.gameObject.A<AudioSource>();
        lm.star = S("star");
        lm.openLevel = S("openLevel");
        lm.completedLevel = S("completedLevel");
        O("BGM").A<AudioSource>().gameObject.A<bgmManager>();
        O("SFX").A<AudioSource>();
        var sfx = O("sfxManager").A<sfxmanager>();
        sfx.volume = 1;
        var canvas = Canvas();
        Sky(canvas);
        var menu = O("mainMenu", canvas);
        var map = O("levelSelect", canvas);
        var shop = O("shop", canvas);

        // Play only activates the level map; the main menu stays active under it. Shop instead
        // hides the menu before showing the shop.
        Btn("Play", menu.transform, () => map.SetActive(true));
        Btn("Shop", menu.transform, () => { menu.SetActive(false); shop.SetActive(true); });
        var mute = Btn("Mute", menu.transform).gameObject.A<muteButton>();
        mute.muteOn = S("muteOn");
        mute.muteOff = S("muteOff");
        // The mute listener is added after both sprites are set, so a tap always finds them.
        mute.GetComponent<Button>().onClick.AddListener(mute.myFunction);
        var set = O("settings", menu.transform).A<settingsPanel>();
        var music = Slide("musicSlider", set.transform);
        var sound = Slide("sfxSlider", set.transform);
        set.musicSlider = music.gameObject;
        set.soundSlider = sound.gameObject;
        // The slider value passed in is dropped, since musicChange and setVolume take no argument.
        music.onValueChanged.AddListener(v => set.musicChange());
        sound.onValueChanged.AddListener(v => sfx.setVolume());
        var field = O("nameField", menu.transform).A<InputField>();
        var ti = field.gameObject.A<textInput>();
        ti.nameText = field;
        // The host's type command sets the text and then invokes onEndEdit itself, so this
        // listener is the route by which typed text reaches saveName.
        field.onEndEdit.AddListener(s => ti.saveName());

        // The dialogue: tapping Moorey starts it; its appearance animation's event calls moorey().
        var mo = Btn("Moorey", canvas);
        mo.gameObject.A<Animator>();
        var talk = mo.gameObject.A<mainMenuAnimation>();
        // A tap always starts speech 0.
        mo.onClick.AddListener(() => talk.startSpeech(0));
        talk.Angelapanel = O("Angelapanel", canvas).transform;
        talk.Angelatext = Txt("Angelatext", talk.Angelapanel);
        talk.Savvapanel = O("Savvapanel", canvas).transform;
        talk.Savvatext = Txt("Savvatext", talk.Savvapanel);
        // Both speech panels start at zero scale, so show skips them and click refuses buttons
        // under them until a script scales them up.
        talk.Angelapanel.localScale = talk.Savvapanel.localScale = new Vector3(0, 0, 1);
        var re = O("randomEvents", canvas).A<randomEvents>();
        re.cube = O("cube", re.transform);
        re.blink = O("blink", re.transform);

        // Level map: one levelButton a level; a button stays locked (not interactable) until mapRefresh opens it.
        map.A<levelPanel>().fadePanel = FadePanel(canvas);
        var path = O("map", map.transform).transform;
        map.A<mapAlign>().map = path;
        // Levels 1 to 75, each a child of the map path, so moving the path moves every level.
        for (int i = 1; i <= 75; i++)
        {
            // Even levels sit at x 150 and odd ones at -150, 200 units apart: level 3 is at (-150,
            // 600), level 4 at (150, 800).
            var lv = O("level" + i, path, i % 2 == 0 ? 150 : -150, 200 * i);
            lv.A<Animation>();
            var b = Btn("Button", lv.transform);
            b.interactable = false;
            Txt("level" + i + "Label", b.transform);
            // Three hidden star images at x -60, 0 and 60 (60 * s - 120), 80 below the button.
            for (int s = 1; s <= 3; s++) Off(Img("star" + s, lv.transform, 60 * s - 120, -80).gameObject);
            var l = lv.A<levelButton>();
            l.levelIndex = i;
            // The level index is set before the listener exists, so loadLevel always sees its own
            // number.
            b.onClick.AddListener(l.loadLevel);
        }
        // The whole map stays inactive, and so out of show and Find, until Play activates it.
        Off(map);

        // Shop: three tabs in a toggle group (turning one on turns the others off), each toggle -> onToggle(i).
        var ss = shop.A<shopScript>();
        ss.audios = shop.A<AudioSource>();
        ss.mainMenu = menu;
        ss.highlight = O("highlight", shop.transform).transform;
        ss.normalColor = Color.white;
        ss.pressedColor = new Color(1, 0.8f, 0);
        ss.buttons = new Toggle[3];
        ss.lines = new Image[3];
        ss.tabsContent = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var t = ss.buttons[i] = O("tab" + i, shop.transform, 200 * i - 200, 300).A<Toggle>();
            // Tab 0 starts on. This is set before the listeners below exist, so building the shop
            // calls onToggle for no tab.
            t.isOn = i == 0;
            ss.lines[i] = Img("line" + i, t.transform);
            ss.tabsContent[i] = Txt("tabContent" + i, shop.transform, "tab " + i).gameObject;
        }
        for (int i = 0; i < 3; i++)
        {
            // k is a fresh copy for each pass; capturing the shared loop variable i would make
            // every listener see 3 after the loop ends.
            int k = i;
            ss.buttons[k].onValueChanged.AddListener(on =>
            {
                // Turning one tab on turns the others off, and each one that actually changes
                // fires its own listener, which also calls onToggle. Clicking tab 1 while tab 0 is
                // on runs onToggle(0) from inside, then onToggle(1) last; tab 2, already off,
                // fires nothing.
                if (on) foreach (var t in ss.buttons) if (t != ss.buttons[k]) t.isOn = false;
                ss.onToggle(k);
            });
        }
        Btn("closeShop", shop.transform, ss.closeShopWindow);
        Off(shop);

        // The main menu's fade sprite starts fully opaque black.
        var fade = talk.fadeSprite = Img("fadeSprite", canvas);
        fade.color = new Color(0, 0, 0, 1);
    }

    // The won and lost popups share one layout: counts under child 3, stars under child 4 (slots 0-2, stars 3-5), score under child 5.
    static GameObject Popup(string name, Transform canvas, levelInfo li)
    {
        var p = O(name, canvas).transform;
        // Creation order fixes the child indices: popupLevel is child 0 (read as levelText), next
        // and retry are 1 and 2. Reordering these lines breaks the GetChild lookups in Level.
        Txt("popupLevel", p);
        // Next and retry differ only in the flag passed to nextLevel: false for next, true for
        // retry.
        Btn("next", p, () => li.nextLevel(false));
        Btn("retry", p, () => li.nextLevel(true));
        var counts = O("counts", p).transform;
        foreach (var c in new[] { "pinkCount", "whiteCount", "redCount", "yellowCount" }) Txt(c, counts, "0");
        var stars = O("stars", p).transform;
        // Slots first, at x -150, 0 and 150, so they are children 0 to 2 and the star images made
        // after them are 3 to 5.
        for (int i = 1; i <= 3; i++) O("starSlot" + i, stars, 150 * i - 300, 0);
        for (int i = 1; i <= 3; i++) Img("popupStar" + i, stars).sprite = S("star");
        Txt("popupScore", O("score", p).transform, "0");
        Btn("menu", p, li.toMainMenu);
        // Both popups start hidden; levelInfo decides which one to show.
        return Off(p.gameObject);
    }

    /// <summary>
    /// Builds scene 3. Nearly every object is wired into grid, levelInfo or the HUD by field here,
    /// rather than looked up by name.
    /// </summary>
    static void Level()
    {
        // Prefabs come first because grid and tutorials get their references further down.
        var pf = Prefabs();
        var cam = Cam();
        cam.A<AudioSource>();
        var shake = cam.A<cameraScript>();
        shake.duration = 1.5f;
        shake.magnitude = 50;
        O("SFX").A<AudioSource>();
        O("Rustle").A<AudioSource>();
        var canvas = Canvas();
        shake.canvas = canvas.GetComponent<Canvas>();
        var sky = Sky(canvas);
        var hud = O("container", canvas).transform;

        // pointsTarget is made before the score Text so it is child 0 of ScoreGUI.
        var score = O("ScoreGUI", hud, 0, 1200).A<ScoreGUI>();
        O("pointsTarget", score.transform);
        score.scoreText = Txt("score", score.transform, "0");
        var goals = O("GoalGUI", hud, 0, 1100);
        goals.A<Animator>();
        score.goalSlots = new GameObject[4];
        score.goalImages = new Image[4];
        score.goalTexts = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            // Goal slots sit at x -225, -75, 75 and 225, 150 apart.
            var im = score.goalImages[i] = Img("goal" + i, goals.transform, 150 * i - 225);
            score.goalTexts[i] = Txt("goal" + i + "Left", im.transform);
            // All four slots start hidden; setupGoals shows only the first count of them.
            score.goalSlots[i] = Off(im.gameObject);
        }
        // Fourteen sprites, indexed directly by goal id 0 to 13.
        score.goalSprites = Ss("goal", 14);
        var time = O("TimeGUI", hud, 300, 1200).A<TimeGUI>();
        time.movesText = Txt("moves", time.transform);
        Txt("LevelGUI", hud);

        var gridGo = O("Grid");
        var g = gridGo.A<grid>();
        gridGo.A<levelArrays>();
        var finder = gridGo.A<moveFinder>();
        var tut = gridGo.A<tutorials>();
        var li = O("levelInfo").A<levelInfo>();
        var ad = O("adManager").A<adManager>();

        var fs = Img("fadeSprite", canvas);
        fs.color = new Color(0, 0, 0, 0);
        fs.gameObject.A<Animator>();
        var fe = fs.gameObject.A<fadeEvent>();
        // Both image fields point at the same Image.
        fe.thisImage = fe.secondImage = fs;

        // Pause button and menu.
        var pm = O("PauseMenu", canvas);
        var pauseBtn = Btn("PauseButton", hud);
        var pb = pauseBtn.gameObject.A<pauseButton>();
        pb.menu = pm;
        pb.fadePanel = FadePanel(canvas);
        // The pause button and resume share closeWindow.
        pauseBtn.onClick.AddListener(pb.closeWindow);
        Txt("pauseTitle", pm.transform, "Paused");
        Btn("resume", pm.transform, pb.closeWindow);
        Btn("quitToMenu", pm.transform, pb.toMainMenuAnim);
        // Skip and restart close the pause window before handing over to levelInfo.
        Btn("skip", pm.transform, () => { pb.closeWindow(); li.skipLevel(); });
        Btn("restart", pm.transform, () => { pb.closeWindow(); li.nextLevel(true); });
        Off(pm);

        // Level flow: banners, result popups, the extra-moves popup.
        li.gridScript = finder.gridScript = g;
        li.scoreGUI = g.scoreGUI = score;
        li.timeGUI = g.timeGUI = time;
        li.levelNumber = Txt("levelNumber", canvas).gameObject.A<Animator>();
        li.levelObjective = Txt("levelObjective", canvas).gameObject.A<Animator>();
        li.levelWin = O("levelWin", canvas).A<Animator>();
        li.levelLose = O("levelLose", canvas).A<Animator>();
        li.ending = O("ending", canvas);
        Txt("endingText", li.ending.transform, "Game completed");
        Off(li.ending);
        // popup and popupWon are the same object.
        li.popup = li.popupWon = Popup("popupWon", canvas, li);
        li.popupLost = Popup("popupLost", canvas, li);
        li.levelText = li.popupWon.transform.GetChild(0).GetComponent<Text>();
        li.starsObjects = new Transform[3];
        li.starsPositions = new Transform[3];
        li.starsStartPositions = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Child 4 of the won popup is its stars holder; children 0 to 2 under it are the three
            // star slots.
            li.starsPositions[i] = li.popupWon.transform.GetChild(4).GetChild(i);
            // Start points at x -150, 0 and 150, y 1000, the same spots as grid's star1 to star3.
            li.starsStartPositions[i] = O("starStart" + (i + 1), canvas, 150 * i - 150, 1000).transform;
        }
        var lose = O("losePopup", canvas);
        // The lose popup gets a RectTransform, which levelInfo receives as losePopup.
        li.losePopup = lose.A<RectTransform>();
        Txt("outOfMoves", lose.transform, "Out of moves");
        Btn("watchAd", lose.transform, ad.ShowRewardedAd);
        Btn("declineAd", lose.transform, ad.DeclineAd);
        Txt("lastScoreText", O("lastScore", lose.transform).transform);
        Off(lose);

        // The board: 6 x 7 between the corner markers, the prefabs, star slots, sky and fade animators.
        g.boardWidth = 6;
        g.boardHeigth = 7;
        g.upLeft = tut.upLeft = O("upLeft", null, Left, Top).transform;
        // The corners are (-375, 450) and (375, -450). commands.Cell divides by width-1 and
        // height-1: 750 / 5 = 150 across and -900 / 6 = -150 down, so cell (2, 3) is at (-75, 0).
        g.botRight = tut.botRight = O("botRight", null, -Left, -Top).transform;
        g.block = pf.block;
        g.octoBlock = pf.octo;
        g.frogBlock = pf.frog;
        g.hogs = pf.hog;
        g.starfish = pf.starfish;
        g.dreamfishBlock = pf.dream;
        g.bubble = pf.bubble;
        g.pointsPopup = pf.points;
        g.pointsText = pf.points.GetComponent<Text>();
        g.combo = pf.combo;
        tut.iceCube = pf.ice;
        // Five bomb sprites, four starfish sprites and four palette sprites.
        g.bombSprite = Ss("bomb", 5);
        g.starfishSprites = Ss("starfish", 4);
        g.uniqueColorSprites = Ss("palette", 4);
        g.star1 = O("star1", null, -150, 1000).transform;
        g.star2 = O("star2", null, 0, 1000).transform;
        g.star3 = O("star3", null, 150, 1000).transform;
        g.skyAnim = sky.GetComponent<Animator>();
        g.fadeSprite = fs.GetComponent<Animator>();
        g.levelInfo = li;

        // Rod, bobber (hook) and the band where the bobber follows a touch.
        var rodGo = O("rodEnd", null, 300, 1000);
        rodGo.A<LineRenderer>();
        // The same rodLine is reached both as g.rod and by the name rodEnd.
        var rod = g.rod = rodGo.A<rodLine>();
        rod.rodEnd = rodGo.transform;
        var bob = O("bobber", null, 0, 700);
        bob.A<hookScript>().rodEnd = rodGo.transform;
        rod.rodBobber = bob.transform;
        // Grid top at y 560 and water top at 900, both above the board's top row at 450.
        rod._gridTop = O("gridTop", null, 0, GridTop).A<RectTransform>();
        rod._waterTop = O("waterTop", null, 0, WaterTop).A<RectTransform>();

        // The boat that caught fish fly to, along the checkpoints.
        var boat = O("boat", null, 0, 800);
        boat.A<Animator>();
        var cf = g.collectFish = boat.A<collectFish>();
        cf.sfx = boat.A<AudioSource>();
        g.boat = boat.transform;
        cf.bobber = bob.transform;
        // Moves a flying fish one unit back in z.
        cf.zOffset = new Vector3(0, 0, 1);
        // The checkpoints climb from 600 to 800 at x 0; the two bomb checkpoints are off to the
        // left at -300 and -150.
        cf.firstCheckpoint = O("firstCheckpoint", null, 0, 600).transform;
        cf.secondCheckpoint = O("secondCheckpoint", null, 0, 700).transform;
        cf.finalCheckpoint = O("finalCheckpoint", null, 0, 800).transform;
        cf.bombCheckpoint1 = O("bombCheckpoint1", null, -300, 600).transform;
        cf.bombCheckpoint2 = O("bombCheckpoint2", null, -150, 700).transform;

        var chest = O("opaskaContainer");
        chest.A<Animator>();
        chest.A<opaskaMovement>();
        O("penguin").A<Animator>();
        var mp = O("mooreyPowerup");
        mp.A<Animator>();
        // The powerup object starts inactive and is reached only through g.mooreyPowerup.
        g.mooreyPowerup = Off(mp).transform;

        // Power-ups: open, the three (count under each), cancel, and three buy buttons through the store.
        var pu = g.powerups = O("powerups", hud, 0, -700).A<powerupScript>();
        pu.gameObject.A<AudioSource>();
        pu.gridScript = g;
        Btn("powerupButton", pu.transform, pu.powerupSlide);
        string[] names = { "rodPowerup", "chestPowerup", "penguinPowerup" };
        pu.powerupsContainers = new Transform[3];
        pu.powerups = new Image[3];
        // Each of the three power-ups starts with 3.
        pu.powerupsCount = new[] { 3, 3, 3 };
        for (int i = 0; i < 3; i++)
        {
            // Per-pass copy of the index, for the same reason as in the shop tabs.
            int k = i;
            // Containers at x -150, 0 and 150, 150 above the power-up bar.
            var c = pu.powerupsContainers[i] = O("powerupContainer" + i, pu.transform, 150 * i - 150, 150).transform;
            var b = Btn(names[i], c, () => pu.powerUpToggle(k));
            pu.powerups[i] = b.GetComponent<Image>();
            Txt(names[i] + "Count", b.transform);
        }
        pu.popupMessage = O("popupMessage", pu.transform, 0, 300).transform;
        // Zero y scale hides the message from show and from click until a script scales it up.
        pu.popupMessage.localScale = new Vector3(1, 0, 1);
        pu.popupMessageText = Txt("popupMessageText", pu.popupMessage);
        pu.silverPopup = Img("silverPopup", pu.transform);
        pu.shadowPopup = O("shadowPopup", pu.transform).transform;
        // Cancel starts inactive and only appears once something turns it on.
        pu.cancelButton = Off(Btn("cancelPowerup", pu.transform, pu.cancelPowerup).gameObject);
        foreach (var (n, paid) in new (string, UnityAction)[] { ("buy2", pu.add2powerups), ("buy10", pu.add10powerups), ("buy100", pu.add100powerups) })
        {
            var b = Btn(n, pu.transform);
            var iap = b.gameObject.A<IAPButton>();
            // Each store product id is the button's own name: buy2, buy10 or buy100.
            iap.productId = n;
            iap.onPurchaseComplete.AddListener(paid);
            // A tap only starts the purchase; the power-up counts change in the onPurchaseComplete
            // listener, so only after the purchase completes.
            b.onClick.AddListener(iap.Purchase);
        }

        // Tutorial: dimmer, Moorey with his speech panel, skip button.
        tut.levelInfo = li;
        tut.fadeSprite = Img("tutorialFade", canvas);
        tut.fadeSprite.color = new Color(0, 0, 0, 0);
        tut.moorey = O("mooreyTutorial", canvas).A<Animator>();
        tut.mooreyTextPanel = O("mooreyTextPanel", canvas).transform;
        tut.mooreyText = Txt("mooreyText", tut.mooreyTextPanel);
        // The tutorial skip button starts hidden in the HUD.
        tut.skipButton = Off(Btn("tutorialSkip", hud, tut.skipTutorial).gameObject);

        // A swaying seaweed beside the board: five leaves, each line joining a leaf to the one before.
        var sw = O("seaweed", null, -500, -600).A<seaweedScript>();
        var leaves = new Transform[5];
        var leaf = sw.transform;
        for (int i = 0; i < 5; i++)
        {
            // Each leaf is parented to the one before and sits 60 above it, so the fifth leaf ends
            // at world y -300 with the seaweed root at -600.
            leaf = leaves[i] = O("leaf" + (i + 1), leaf, 0, 60).transform;
            // The first leaf gets no line because it has no leaf before it to join.
            if (i > 0) leaf.gameObject.A<LineRenderer>();
        }
        sw.firstLeaf = leaves[0];
        sw.secondLeaf = leaves[1];
        sw.thirdLeaf = leaves[2];
        sw.fourthLeaf = leaves[3];
        sw.fifthLeaf = leaves[4];
    }

    /// <summary>
    /// The prefab set Level hands to grid and tutorials; block, octo, frog and hog hold one piece a
    /// colour.
    /// </summary>
    public sealed class Prefab { public Transform[] block, octo, frog, hog; public Transform starfish, dream, ice, bubble, points, combo; }
    /// <summary>
    /// Cached between level loads so Level does not rebuild the prefabs each time.
    /// </summary>
    static Prefab prefabs;

    // The prefabs (assets, made once per engine reset). block[0-3] are the colours and block[4] the seaweed plant.
    public static Prefab Prefabs()
    {
        // combo is made last, so a live combo means the whole set was built; once a reset destroys
        // it the whole set is made again.
        if (prefabs != null && prefabs.combo) return prefabs;
        var p = new Prefab { block = new Transform[5], octo = new Transform[4], frog = new Transform[4], hog = new Transform[4] };
        for (int i = 0; i < 4; i++)
        {
            p.block[i] = Fish("block" + i);
            p.octo[i] = Fish("octo" + i);
            p.frog[i] = Fish("frog" + i);
            p.hog[i] = Fish("hog" + i);
            // Only the hog prefabs get fishPosition, on their child 0.
            p.hog[i].GetChild(0).gameObject.A<fishPosition>();
        }
        p.block[4] = Fish("plant");
        p.starfish = Fish("starfish");
        // The starfish tag sits on the piece's child 0, not on its root.
        p.starfish.GetChild(0).tag = "starfish";
        p.dream = Fish("dreamfish");
        var ice = GameObject.CreatePrefab("iceCube");
        ice.A<Animator>();
        ice.A<AudioSource>();
        p.ice = ice.transform;
        // Bubble, points popup and combo are bare prefab roots; pointsPopup carries the Text that
        // grid gets as pointsText.
        p.bubble = GameObject.CreatePrefab("bubble").A<ParticleSystem>().transform;
        p.points = GameObject.CreatePrefab("pointsPopup").A<Text>().transform;
        p.combo = GameObject.CreatePrefab("combo").transform;
        // Combo count and combo points are its two Text children.
        Txt("comboCount", p.combo);
        Txt("comboPoints", p.combo);
        return prefabs = p;
    }

    // A board piece: collider and chain line on the root; child 0 "parentObject" with the Animator and exactly four
    // SpriteRenderers (body, fin, tail, and the glow last), as grid.sortScripts counts them.
    static Transform Fish(string name)
    {
        var r = GameObject.CreatePrefab(name);
        // Collider radius 0.6 on each piece's root.
        r.A<SphereCollider>().radius = 0.6f;
        // The chain line starts with no points.
        r.A<LineRenderer>().positionCount = 0;
        var po = O("parentObject", r.transform);
        po.A<Animator>();
        // Sprites are named after the prefab, so block0 gets block0_body, block0_fin, block0_tail
        // and block0_emerfish_glow.
        foreach (var s in new[] { "body", "fin", "tail", "emerfish_glow" }) O(s, po.transform).A<SpriteRenderer>().sprite = S(name + "_" + s);
        return r.transform;
    }
}
