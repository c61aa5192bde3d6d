// The host's part: builds level 0 in code, as the scene file that Unity would load holds it.
// Art and sound are blank placeholders; speeds, distances and prices are the scene's settings.
using System.Collections.Generic;
using UnityEngine;

public static class SceneBuilder
{
    /// <summary>
    /// Parallel to CharacterPrices: entry i becomes character id i+1 written with three digits, and
    /// its ship and character templates share that price.
    /// </summary>
    static readonly string[] CharacterNames = { "Surfer", "Pirate", "Viking", "Captain", "Diver", "Ninja", "Robot", "Cowboy", "Astronaut", "Hunter" };
    /// <summary>
    /// The first price is empty; that character is the one unlocked from the start.
    /// </summary>
    static readonly string[] CharacterPrices = { "", "300", "400", "500", "600", "1000", "800", "900", "1200", "1500" };

    /// <summary>Made once and kept across loads, as BlackFade asks.</summary>
    static GameObject blackFade;

    public static void Build()
    {
        // Every template is built under this inactive root, so none of them runs; a copy made by
        // Instantiate without a parent keeps the template's own active flag and so comes to life.
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);

        // cameras
        GameObject mainCamera = Make("Main Camera");
        // Tagged MainCamera so a lookup of the main camera by tag finds this one and not UICamera.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(-1.8f, 8, -20);
        Camera camera = mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        CameraFollow follow = mainCamera.AddComponent<CameraFollow>();
        follow.initDistance = new Vector3(0, 8, -10);
        follow.runDistance = new Vector3(0, 10, -12);
        follow.endDistance = new Vector3(0, 8, -10);
        CaptureCam capture = mainCamera.AddComponent<CaptureCam>();
        capture.cameraComponent = camera;
        capture.isUseIcon = true;
        capture.iconTexture = new Texture2D(64, 64) { name = "Icon" };

        // A second camera for NGUI; its Camera is passed on to the character panel later.
        GameObject uiCameraObject = Make("UICamera");
        Camera uiCamera = uiCameraObject.AddComponent<Camera>();
        uiCameraObject.AddComponent<UICamera>();

        // sound
        GameObject soundObject = Make("SoundManager");
        // The AudioSource is attached first, so it is already on the object when SoundManager is
        // added.
        soundObject.AddComponent<AudioSource>();
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        sound.uiOpenGiftSound = new AudioClip("uiOpenGiftSound");
        sound.playerDieSound = new AudioClip("playerDieSound");
        sound.tapStartSound = new AudioClip("tapStartSound");
        sound.coinGetSound = new AudioClip("coinGetSound");
        sound.hitShipSound = new AudioClip("hitShipSound");
        sound.gachaResultSound = new AudioClip("gachaResultSound");
        sound.waterSplashSound = new AudioClip("waterSplashSound");
        sound.clickButtonWrongSound = new AudioClip("clickButtonWrongSound");
        sound.buttonSound = new[] { new AudioClip("buttonSound") };
        sound.bannerSound = new[] { new AudioClip("bannerSound") };
        sound.scrollTapSound = new[] { new AudioClip("scrollTapSound") };
        // Background music gets its own child with its own AudioSource, left inactive so nothing
        // plays until something activates it.
        sound.gameMusic = Make("gameMusic", soundObject.transform);
        sound.gameMusic.AddComponent<AudioSource>().clip = new AudioClip("gameMusic");
        sound.gameMusic.SetActive(false);

        // the sea
        PlaneManager planes = Make("PlaneManager").AddComponent<PlaneManager>();
        // Index 0 is the plain tile used for the starting grid, index 1 the reef tile; both are
        // templates under Prefabs.
        planes.mPlanes = new List<GameObject> { Tile("SeaTile", prefabs), Tile("SeaTileReef", prefabs) };
        // Nine copies in a 3 by 3 grid centred on the origin: with a size of 100 the centres run
        // from (-100, 0, -100) to (100, 0, 100); size is PlaneManager's own setting, as nothing
        // here sets it.
        for (int x = -1; x <= 1; x++)
        {
            for (int z = -1; z <= 1; z++)
            {
                Object.Instantiate(planes.mPlanes[0], new Vector3(x * planes.size, 0, z * planes.size), Quaternion.identity);
            }
        }
        EdgeParticle edge = Make("EdgeParticle").AddComponent<EdgeParticle>();
        edge.xGameObj = Make("xMarker", edge.transform);
        edge.xGameObj.SetActive(false);
        edge.zGameObj = Make("zMarker", edge.transform);
        edge.zGameObj.SetActive(false);

        // sharks and coins
        EnemyManager enemies = Make("EnemyManager").AddComponent<EnemyManager>();
        // The shark template is tagged Enemy; copies keep the tag, which is what Show counts.
        enemies.enemyPrefab = Make("Shark", prefabs.transform);
        enemies.enemyPrefab.tag = "Enemy";
        enemies.enemyPrefab.AddComponent<MeshRenderer>();
        // The splash template holds two inactive particle systems; EnemyManager places a copy of
        // it where each shark appears.
        WaterUp waterUp = Make("WaterUp", prefabs.transform).AddComponent<WaterUp>();
        waterUp.water = Effect("water", waterUp.transform);
        waterUp.waterPlane = Effect("waterPlane", waterUp.transform);
        enemies.waterUpPrefab = waterUp.gameObject;
        CoinManager coins = Make("CoinManager").AddComponent<CoinManager>();
        // Coin copies keep the Coin tag and spin about Y at speed 5 through RotateSelf.
        coins.coinPrefab = Make("Coin", prefabs.transform);
        coins.coinPrefab.tag = "Coin";
        coins.coinPrefab.AddComponent<MeshRenderer>();
        RotateSelf spin = coins.coinPrefab.AddComponent<RotateSelf>();
        spin.mRotAxis = RotAxis.AxisY;
        spin.mRotSpeed = 5;

        // Build runs on each load of level 0, but the fade object is made only on the first;
        // Unity's == also counts a destroyed object as null, so a fresh one is made if a load ever
        // destroyed it.
        if (blackFade == null)
        {
            blackFade = Make("BlackFade");
            BlackFade fade = blackFade.AddComponent<BlackFade>();
            // The black cover is a SpriteRenderer on a child, assigned to BlackFade's spiteBg
            // field.
            fade.spiteBg = Make("blackCover", blackFade.transform).AddComponent<SpriteRenderer>();
        }

        // the game and its panels
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        game.mBlackFade = blackFade;
        Transform ui = Make("UI Root").transform;
        GameObject coinTag = Make("coinTag", ui);
        Pop(coinTag);
        // The coin counter lives outside every panel and starts at 0, with a pop tween on its
        // holder.
        game.coinLabel = Label("coinLabel", coinTag.transform, "0");

        Character[] characters = new Character[CharacterNames.Length];
        game.mPlayerPrefabs = new List<GameManager.PlayerData>();
        // One shared death effect template under Prefabs; it sits outside each ship's hierarchy,
        // so ship copies keep pointing at this template rather than at a copy of it.
        GameObject deathFX = Make("DeathFX", prefabs.transform);
        deathFX.AddComponent<ParticleSystem>();
        for (int i = 0; i < CharacterNames.Length; i++)
        {
            // i = 0 gives "001" and i = 9 gives "010"; the same id ties a ship to its Character.
            string id = (i + 1).ToString("000");
            // Only the first ship starts unlocked; ships and characters are built in the same
            // order, so index i of mPlayerPrefabs and of characters belong to one id.
            game.mPlayerPrefabs.Add(new GameManager.PlayerData { id = id, unlocked = i == 0, price = CharacterPrices[i], prefab = Ship(id, prefabs, deathFX) });
            characters[i] = CharacterPrefab(id, CharacterNames[i], CharacterPrices[i], prefabs);
        }

        // The order matters: the menu comes first because the setting and EveryPlay openers are
        // added to it, and End runs last because its gift and gacha buttons need the gift and
        // prize panels.
        game.menuPanel = Menu(game, ui);
        game.gamePanel = Game(ui);
        // Made bare here and filled in by End once the panels it points at exist.
        game.endPanel = Panel<EndPanel>(ui);
        game.pausePanel = Pause(ui);
        game.revivePanel = Revive(ui);
        // The same Character templates go to both the character panel and the prize panel.
        game.characterPanel = Characters(ui, characters, uiCamera);
        game.prizePanel = Prize(ui, characters);
        game.giftPanel = Gift(ui);
        game.settingPanel = Settings(ui, game.menuPanel);
        game.everyDayPanel = EveryDay(ui);
        // EveryPlayPanel is not kept on GameManager; it is reached only through its menu opener.
        EveryPlay(ui, game.menuPanel);
        End(game);
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // With no parent the object is a scene root; the lights and anchors for the 3D scene are
        // made this way.
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    static GameObject Make(string name, GameObject parent) { return Make(name, parent.transform); }

    static UILabel Label(string name, Transform parent, string text)
    {
        UILabel label = Make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<UISprite>();
    }

    /// <summary>A button named Class.Method whose ButtonOnClick sends the method to the target.</summary>
    static GameObject Button(MonoBehaviour target, string message, Transform parent)
    {
        // The object is named after the target's GameObject and the message, such as
        // PausePanel.BtnUnPause (Panel<T> names panels after their type), so same-named buttons on
        // different panels stay apart and `click` can find each one while its panel is active.
        GameObject button = Make(target.name + "." + message, parent);
        Click(button, target.gameObject, message);
        return button;
    }

    static void Click(GameObject button, GameObject target, string message)
    {
        ButtonOnClick click = button.AddComponent<ButtonOnClick>();
        click.target = target;
        click.message = message;
    }

    /// <summary>A click on the button sets the target active or not; SendMessage can't reach an inactive panel.</summary>
    static void Activate(GameObject button, GameObject target, bool state)
    {
        UIButtonActivate activate = button.AddComponent<UIButtonActivate>();
        activate.target = target;
        activate.state = state;
    }

    static T Panel<T>(Transform ui) where T : MonoBehaviour
    {
        // Named after its script type, so Host's Panels list and Button names match it. The object
        // is switched off before the script is added, so in Unity that script's Awake waits until
        // the panel is first shown.
        GameObject panel = Make(typeof(T).Name, ui);
        panel.SetActive(false);
        return panel.AddComponent<T>();
    }

    static GameObject Group(string name, Transform parent, bool active)
    {
        GameObject group = Make(name, parent);
        group.SetActive(active);
        return group;
    }

    static ParticleSystem Effect(string name, Transform parent)
    {
        ParticleSystem effect = Make(name, parent).AddComponent<ParticleSystem>();
        effect.gameObject.SetActive(false);
        return effect;
    }

    /// <summary>The scale pop that NGUI plays on a changed counter.</summary>
    static TweenScale Pop(GameObject go)
    {
        TweenScale pop = go.AddComponent<TweenScale>();
        // Starts 1.3 times larger and shrinks to normal in 0.3 s; disabled so it runs only when a
        // script enables it.
        pop.from = Vector3.one * 1.3f;
        pop.to = Vector3.one;
        pop.duration = 0.3f;
        pop.enabled = false;
        return pop;
    }

    static GameObject Tile(string name, GameObject prefabs)
    {
        GameObject tile = Make(name, prefabs);
        tile.AddComponent<MeshRenderer>();
        tile.AddComponent<PlaneCtrl>();
        return tile;
    }

    static ShipController Ship(string id, GameObject prefabs, GameObject deathFX)
    {
        GameObject root = Make("Ship" + id, prefabs);
        root.tag = "Player";
        root.AddComponent<AudioSource>().clip = new AudioClip("shipEngine");
        ShipController ship = root.AddComponent<ShipController>();
        ship.mSpeed = 6;
        ship.DeathFX = deathFX;
        // These three effects sit inside the ship, so each copied ship gets, and points at, its
        // own copies.
        ship.LifeSecondFX = Effect("LifeSecondFX", root.transform).gameObject;
        ship.lifeOneFX = Effect("lifeOneFX", root.transform).gameObject;
        ship.effectObj = Effect("effectObj", root.transform).gameObject;
        // Nesting is root, tilt (ShipTilt, whose control is this ship), bobble (ShipBobble), then
        // meshBody; a transform change on tilt or bobble carries meshBody with it but leaves the
        // root alone.
        GameObject tilt = Make("tilt", root);
        tilt.AddComponent<ShipTilt>().control = ship;
        GameObject bobble = Make("bobble", tilt);
        bobble.AddComponent<ShipBobble>();
        ship.meshBody = Make("meshBody", bobble);
        ship.meshBody.AddComponent<MeshRenderer>();
        return ship;
    }

    static Character CharacterPrefab(string id, string name, string price, GameObject prefabs)
    {
        Character character = Make(name, prefabs).AddComponent<Character>();
        character.id = id;
        character.name = name;
        // The price text goes to priceFormat unchanged, the empty one included.
        character.priceFormat = price;
        character.charMesh = new[] { Make("mesh", character.transform).AddComponent<MeshRenderer>() };
        character.shaderBlack = Shader.Find("Unlit/Black");
        return character;
    }

    static MenuPanel Menu(GameManager game, Transform ui)
    {
        // The menu is not made through Panel, so it is the one panel left active at start.
        GameObject panel = Make("MenuPanel", ui);
        MenuPanel menu = panel.AddComponent<MenuPanel>();
        menu.SoundIcon = Sprite("SoundIcon", panel.transform);
        Label("tapToStart", panel.transform, "TAP TO START");
        // The new-character tip starts hidden, with its buy and close buttons inside it.
        menu.newCharTip = Group("newCharTip", panel.transform, false);
        Label("newCharTipLabel", menu.newCharTip.transform, "NEW CHARACTER!");
        Button(menu, "BtnPurchaseNewChar", menu.newCharTip.transform);
        Button(menu, "CloseNewCharTip", menu.newCharTip.transform);
        foreach (string message in new[] { "BtnCharacter", "BtnNoAds", "BtnMute", "BtnAds" }) Button(menu, message, panel.transform);
        return menu;
    }

    static GamePanel Game(Transform ui)
    {
        GamePanel game = Panel<GamePanel>(ui);
        // Three life holders, life1 to life3, each with a pop tween and a lifeTag child; GamePanel
        // gets the lifeTags at indexes 0 to 2.
        game.mScoreLabel = Label("mScoreLabel", game.transform, "0");
        game.mPlayerLifeTags = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject holder = Make("life" + (i + 1), game.transform);
            Pop(holder);
            game.mPlayerLifeTags[i] = Make("lifeTag", holder);
        }
        Button(game, "BtnGamePause", game.transform);
        // One tip label is shared by both turn buttons; the loop makes TurnLeft first, then
        // TurnRight.
        GameObject tip = Label("turnTip", game.transform, "HOLD TO TURN").gameObject;
        foreach (bool left in new[] { true, false })
        {
            TrunBt turn = Make(left ? "TurnLeft" : "TurnRight", game.transform).AddComponent<TrunBt>();
            turn.isLeft = left;
            turn.tipObj = tip;
        }
        return game;
    }

    static void End(GameManager game)
    {
        EndPanel end = game.endPanel;
        Transform t = end.transform;
        end.scoreLabel = Label("scoreLabel", t, "0");
        end.highscoreLabel = Label("highscoreLabel", t, "TOP 0");
        end.coinTag = Label("coinTag", t, "+200").gameObject;
        // Banners stack down from y 100 to -200 in steps of 100: ads, gift, prize, rate.
        end.bannerAds = Banner(end, "bannerAds", 100);
        end.adsLabel = Label("adsLabel", end.bannerAds.transform, "");
        end.adsButton = Button(end, "ButtonAds", end.bannerAds.transform);
        end.bannerGift = Banner(end, "bannerGift", 0);
        end.giftLable = Label("giftLable", end.bannerGift.transform, "");
        // The gift button both sends ButtonGift to the end panel and, through UIButtonActivate,
        // shows the gift panel.
        end.giftButton = Button(end, "ButtonGift", end.bannerGift.transform);
        Activate(end.giftButton, game.giftPanel.gameObject, true);
        end.bannerPrize = Banner(end, "bannerPrize", -100);
        end.prizeLable = Label("prizeLable", end.bannerPrize.transform, "");
        end.bannerRate = Banner(end, "bannerRate", -200);
        end.rateLabel = Label("rateLabel", end.bannerRate.transform, "");
        end.rateButton = Button(end, "BtnRate", end.bannerRate.transform);
        Button(end, "BtnGameReplay", t);
        // Made by hand rather than with Button, yet named the same way, so the UIButtonActivate
        // that shows the prize panel is attached ahead of its ButtonOnClick.
        GameObject gacha = Make("EndPanel.ButtonGacha", t);
        Activate(gacha, game.prizePanel.gameObject, true);
        Click(gacha, end.gameObject, "ButtonGacha");
        Button(end, "ButtonRank", t);
        Button(end, "ButtonShare", t);
    }

    static GameObject Banner(EndPanel end, string name, float y)
    {
        GameObject banner = Group(name, end.transform, false);
        banner.transform.localPosition = new Vector3(0, y, 0);
        TweenPosition slide = banner.AddComponent<TweenPosition>();
        // The slide runs from 1500 units left to the banner's place at the same height in 0.4 s (y
        // = -100 goes from (-1500, -100, 0) to (0, -100, 0)), then calls BannerAnimFinish on the
        // end panel; it is disabled until something starts it.
        slide.from = new Vector3(-1500, y, 0);
        slide.to = new Vector3(0, y, 0);
        slide.duration = 0.4f;
        slide.eventReceiver = end.gameObject;
        slide.callWhenFinished = "BannerAnimFinish";
        slide.enabled = false;
        return banner;
    }

    static PausePanel Pause(Transform ui)
    {
        PausePanel pause = Panel<PausePanel>(ui);
        pause.pauseLable = Label("pauseLable", pause.transform, "PAUSED");
        pause.unPauseLable = Label("unPauseLable", pause.transform, "");
        // Button returns the GameObject, so the UIButton that the panel keeps is added to it
        // afterwards.
        pause.unPauseButton = Button(pause, "BtnUnPause", pause.transform).AddComponent<UIButton>();
        pause.adsButton = Button(pause, "BtnAds", pause.transform).AddComponent<UIButton>();
        return pause;
    }

    static RevivePanel Revive(Transform ui)
    {
        RevivePanel revive = Panel<RevivePanel>(ui);
        revive.reviveSlider = Make("reviveSlider", revive.transform).AddComponent<UISlider>();
        Button(revive, "BtnRevive", revive.transform);
        Button(revive, "ReviceCancel", revive.transform);
        return revive;
    }

    static CharacterPanel Characters(Transform ui, Character[] characters, Camera uiCamera)
    {
        CharacterPanel panel = Panel<CharacterPanel>(ui);
        Transform t = panel.transform;
        panel.playerPrefabs = new List<Character>(characters);
        // The anchor and the light have no parent, so they are inactive roots in the 3D scene, not
        // NGUI objects.
        panel.characterAnchor = Group("characterAnchor", null, false).transform;
        panel.characterLight = Group("characterLight", null, false).AddComponent<Light>();
        panel.mUICamera = uiCamera;
        panel.characterName = Label("characterName", t, "");
        panel.countLabel = Label("countLabel", t, "");
        panel.unLockAnchor = Group("unLockAnchor", t, false);
        panel.playIcon = Make("playIcon", panel.unLockAnchor);
        panel.lockAnchor = Group("lockAnchor", t, false);
        panel.priceLabel = Label("priceLabel", panel.lockAnchor.transform, "");
        panel.unLockEffect = Effect("unLockEffect", t).gameObject;
        panel.playButton = Button(panel, "CharacterSel", t);
        Button(panel, "ButtonClose", t);
        Button(panel, "BtnAds", t);
        return panel;
    }

    /// <summary>The box, its light and its anchor that the prize and gift panels show in the 3D scene.</summary>
    static PrizeBox Box(string owner, out GameObject light, out GameObject anchor)
    {
        // The owner prefix keeps names apart between the prize and gift copies, such as prizeLight
        // and giftBoxAnchor.
        light = Group(owner + "Light", null, false);
        light.AddComponent<Light>();
        anchor = Group(owner + "BoxAnchor", null, false);
        // The box sits under its anchor, so activating the anchor shows it; its prize effect hangs
        // on the anchor, not on the box.
        PrizeBox box = Make(owner + "Box", anchor).AddComponent<PrizeBox>();
        GameObject mesh = Make("boxMesh", box.gameObject);
        box.meshScale = mesh.AddComponent<TweenScale>();
        // from is left at the tween's own default; it grows to 1.5 times in 0.5 s and then calls
        // DestoryBox on the box.
        box.meshScale.to = Vector3.one * 1.5f;
        box.meshScale.duration = 0.5f;
        box.meshScale.eventReceiver = box.gameObject;
        box.meshScale.callWhenFinished = "DestoryBox";
        box.meshScale.enabled = false;
        box.prizeEffect = Effect("prizeEffect", anchor.transform);
        box.meshGift = Make("giftMesh", box.gameObject);
        box.meshGift.AddComponent<MeshFilter>();
        box.giftMeshs = new List<Mesh> { new Mesh(), new Mesh() };
        box.giftObjMeshs = new List<GameObject> { Make("giftA", box.gameObject), Make("giftB", box.gameObject) };
        return box;
    }

    static TweenAlpha Splash(Transform parent)
    {
        TweenAlpha splash = Make("splash", parent).AddComponent<TweenAlpha>();
        splash.from = 1;
        splash.to = 0;
        splash.duration = 0.5f;
        splash.enabled = false;
        return splash;
    }

    static PrizePanel Prize(Transform ui, Character[] characters)
    {
        PrizePanel prize = Panel<PrizePanel>(ui);
        Transform t = prize.transform;
        // The out arguments write the light and anchor straight into the panel's fields.
        prize.prizeBox = Box("prize", out prize.prizeLight, out prize.prizeBoxAncthor);
        prize.effect = Effect("effect", t).gameObject;
        // BtnPre starts shown and holds PrizeButton; BtnBehind starts hidden and holds the other
        // three.
        prize.BtnPre = Group("BtnPre", t, true);
        Button(prize, "PrizeButton", prize.BtnPre.transform);
        prize.BtnBehind = Group("BtnBehind", t, false);
        foreach (string message in new[] { "PrizeAgainButton", "PlayButton", "ShareButton" }) Button(prize, message, prize.BtnBehind.transform);
        prize.buttomTip = Label("buttomTip", t, "");
        prize.characters = new List<Character>(characters);
        prize.splash = Splash(t);
        Button(prize, "CloseButton", t);
        return prize;
    }

    static GiftPanel Gift(Transform ui)
    {
        GiftPanel gift = Panel<GiftPanel>(ui);
        Transform t = gift.transform;
        gift.prizeBox = Box("gift", out gift.prizeLight, out gift.prizeBoxAncthor);
        gift.effect = Effect("effect", t).gameObject;
        gift.BtnPre = Group("BtnPre", t, true);
        Button(gift, "PrizeButton", gift.BtnPre.transform);
        gift.BtnBehind = Group("BtnBehind", t, false);
        Button(gift, "PlayButton", gift.BtnBehind.transform);
        gift.giftContent = Group("giftContent", t, false);
        Pop(gift.giftContent);
        gift.giftLabel = Label("giftLabel", gift.giftContent.transform, "");
        gift.buttomTip = Label("buttomTip", t, "FREE GIFT!");
        gift.splash = Splash(t);
        Button(gift, "CloseButton", t);
        return gift;
    }

    /// <summary>A menu button that opens a panel beside which the menu hides, then sends it Show.</summary>
    static void Opener(MenuPanel menu, MonoBehaviour panel)
    {
        // Named Open plus the panel's name, such as OpenSettingPanel, and placed in the menu, so
        // it can be clicked only while the menu is shown.
        GameObject open = Make("Open" + panel.name, menu.transform);
        // Three components in this order: show the panel, send it Show, hide the menu.
        Activate(open, panel.gameObject, true);
        Click(open, panel.gameObject, "Show");
        Activate(open, menu.gameObject, false);
    }

    static SettingPanel Settings(Transform ui, MenuPanel menu)
    {
        SettingPanel settings = Panel<SettingPanel>(ui);
        settings.SoundIcon = Sprite("SoundIcon", settings.transform);
        settings.Batterybg = Sprite("Batterybg", settings.transform);
        foreach (string message in new[] { "ButtonSound", "ButtonBattery", "ButtonRestore", "ButtonMail", "ButtonLanguage", "ButtonClose" }) Button(settings, message, settings.transform);
        Opener(menu, settings);
        return settings;
    }

    static EveryDayPanel EveryDay(Transform ui)
    {
        EveryDayPanel days = Panel<EveryDayPanel>(ui);
        // Seven days: index 0 is day 1, so dayGot1 and dayToGet1 sit at index 0; both sets start
        // active.
        days.everyDayGetIcons = new GameObject[7];
        days.everyDayUnGetIcons = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            days.everyDayGetIcons[i] = Make("dayGot" + (i + 1), days.transform);
            days.everyDayUnGetIcons[i] = Make("dayToGet" + (i + 1), days.transform);
        }
        days.getGiftLabelInfo = Label("getGiftLabelInfo", days.transform, "");
        Button(days, "ButtonGetDailyGift", days.transform);
        Button(days, "ButtonClose", days.transform);
        return days;
    }

    static void EveryPlay(Transform ui, MenuPanel menu)
    {
        EveryPlayPanel play = Panel<EveryPlayPanel>(ui);
        GameObject record = Button(play, "ButtonEPRecordStartStop", play.transform);
        play.record = Sprite("record", record.transform);
        Button(play, "ButtonEPEverplayFeed", play.transform);
        play.buttonFaceCam = Button(play, "ButtonEPFace", play.transform);
        play.buttonRecordShare = Button(play, "ButtonEPShare", play.transform);
        Button(play, "ButtonClose", play.transform);
        Opener(menu, play);
    }
}
