// The scenes, built in code as the editor would have saved them: the objects the scripts look up,
// with their names, tags, children and components, public fields and button handlers wired.
// Art is blank placeholders. Prefabs are held outside the scene (Engine.Prefab).
using PathologicalGames;
using Spine.Unity;
using Spine.Unity.Examples;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. Lookups by name and by path are made later in the same
/// builder, so the order of the calls matters.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sizes both the car prefab array and the car pool cells. Names are "Car-0" plus the index,
    /// giving Car-00 to Car-09.
    /// </summary>
    const int CarCount = 10;
    /// <summary>
    /// Sizes the sky and building sprite arrays and the theme items, whose sprite names run from
    /// _01 to _05.
    /// </summary>
    const int ThemeCount = 5;

    // The examples scene's bullets pool (BulletsManager is a plain class: the scene holds it).
    public static BulletsManager bulletsManager;

    /// <summary>
    /// Maps scene names to builder methods. "main" and "main02" both build MainScene.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("splash", SplashScene);
        Engine.RegisterScene("start", StartScene);
        Engine.RegisterScene("main", MainScene);
        Engine.RegisterScene("main02", MainScene);
        Engine.RegisterScene("examples", ExamplesScene);
    }

    /// <summary>
    /// SetParent keeps local values, and localPosition is set afterwards, so x and y are relative
    /// to the parent and z is always 0. The tag is set only when one is given.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        return go;
    }

    static UILabel Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        UILabel label = Make(name, parent, x, y).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0)
    {
        UISprite s = Make(name, parent, x, y).AddComponent<UISprite>();
        s.spriteName = sprite;
        return s;
    }

    /// <summary>
    /// The button is a UISprite with a UIButton added, and its normal sprite is the same sprite
    /// name.
    /// </summary>
    static UIButton Button(string name, Transform parent, string sprite, float x = 0, float y = 0)
    {
        UIButton button = Sprite(name, parent, sprite, x, y).gameObject.AddComponent<UIButton>();
        button.normalSprite = sprite;
        return button;
    }

    // A button that shakes (Animator) and shows its price on a child label.
    static UIButton ShakeButton(string name, Transform parent, string sprite, float x = 0, float y = 0, string label = null)
    {
        UIButton button = Button(name, parent, sprite, x, y);
        button.gameObject.AddComponent<Animator>();
        // The price label sits at the button's origin and keeps the default empty text.
        if (label != null) Label(label, button.transform);
        return button;
    }

    // A panel sliding between from (hidden) and to (shown), starting where shown says.
    static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to, bool shown)
    {
        // The tween is disabled and its factor and position are set to the same end. For example,
        // shown true for Panel-MainRun puts it at rest at (0, -1) with factor 1.
        TweenPosition tween = go.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = to;
        tween.tweenFactor = shown ? 1 : 0;
        tween.enabled = false;
        go.transform.localPosition = shown ? to : from;
        return tween;
    }

    static ParticleController Effect(string name, Transform parent, EParticleType type, float duration = 1f)
    {
        GameObject go = Make(name, parent);
        ParticleSystem system = go.AddComponent<ParticleSystem>();
        // The system's main duration is set here; prefabs pass 0.1 for gun fire, and the others
        // use the default of 1.
        system.main.duration = duration;
        go.AddComponent<Renderer>();
        ParticleController effect = go.AddComponent<ParticleController>();
        effect.particleType = type;
        return effect;
    }

    static void Camera()
    {
        // The MainCamera tag lets Camera.main find this camera, and Commands.Finger relies on it.
        GameObject go = Make("Main Camera", null, 0, 0, "MainCamera");
        go.transform.position = new Vector3(0, 0, -10);
        // An orthographic size of 6.67 is half the view height, so the 13.34-high input areas span
        // 2 × 6.67.
        go.AddComponent<UnityEngine.Camera>().orthographicSize = 6.67f;
    }

    // Present in every game scene.
    static void Services()
    {
        // GamePoorManager is added without prefabs here; MainScene builds its own copy so that it
        // can fill them in.
        Make("GamePoorManager").AddComponent<GamePoorManager>();
        Make("AndroidCallHelper").AddComponent<AndroidCallHelper>();
    }

    static BoxCollider2D Area(GameObject go, float width, float height, float z)
    {
        // Only z changes; x and y stay where Make put the object. Input areas use z -1 and
        // Continue-Area uses -2.
        go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, z);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        return box;
    }

    // A car: the root carries PlayerController (or StartPlayerContro), its wheels sit on the skeleton.
    static GameObject Car(string name, float y)
    {
        GameObject car = Make(name, null, 0, y);
        car.AddComponent<Animator>();
        car.AddComponent<MeshRenderer>();
        // Builds the chain SkeletonUtility-Root/root/W2/Left-Wheel. The next line's Find path
        // depends on this chain already existing.
        Make("Left-Wheel", Make("W2", Make("root", Make("SkeletonUtility-Root", car.transform).transform).transform).transform, -0.6f, -0.4f).AddComponent<Wheel>();
        // The right wheel goes under a sibling W1 of W2 inside the same root, at x 0.6 against the
        // left wheel's -0.6.
        Make("Right-Wheel", Make("W1", car.transform.Find("SkeletonUtility-Root/root"), 0, 0).transform, 0.6f, -0.4f).AddComponent<Wheel>();
        return car;
    }

    static void SplashScene()
    {
        Camera();
        Services();
        Make("SpanshSceneContro").AddComponent<SpanshSceneContro>();
    }

    static void StartScene()
    {
        Camera();
        Services();
        // The start car sits at y -3.7 and carries StartPlayerContro instead of PlayerController.
        Car("StartPlayer", -3.7f).AddComponent<StartPlayerContro>();
        Area(Make("StartInput"), 7.5f, 13.34f, -1).gameObject.AddComponent<StartInput>();
    }

    static void MainScene()
    {
        // The prefabs first: the bullet, the effects and the cars.
        GameObject bullet = Make("Bullet");
        bullet.AddComponent<SpriteRenderer>().sprite = new Sprite("bullet");
        bullet.AddComponent<Bullet>();
        // Engine.Prefab returns the object, and the following lines keep that return value for the
        // fields that need the prefab.
        Engine.Prefab(bullet);
        GameObject gunFire = Engine.Prefab(Effect("Effect-GunFire", null, EParticleType.GunFire_Particle, 0.1f).gameObject);
        GameObject money = Engine.Prefab(Effect("Effect-Money", null, EParticleType.Money_Particle).gameObject);
        GameObject firework = Make("FireWork");
        Make("Spark-1", firework.transform).AddComponent<ParticleSystem>();
        Make("Spark-2", firework.transform).AddComponent<ParticleSystem>();
        // The firework prefab carries DestroyAfter with a delay of 2.
        firework.AddComponent<DestroyAfter>().delayTime = 2;
        Engine.Prefab(firework);

        GameObject[] cars = new GameObject[CarCount];
        for (int i = 0; i < CarCount; i++)
        {
            // Every car prefab is built at y 0.
            GameObject car = Car("Car-0" + i, 0);
            car.tag = GamePoorManager.TAG_PLAYER;
            // A 1.6 by 1 trigger box on each car root.
            BoxCollider2D body = car.AddComponent<BoxCollider2D>();
            body.size = new Vector2(1.6f, 1f);
            body.isTrigger = true;
            Make("Body", car.transform).AddComponent<CarBodyContro>();
            // Emit-Pos sits 0.8 above the car root.
            Make("Emit-Pos", car.transform, 0, 0.8f);
            Effect("Effect-Upgrade", car.transform, EParticleType.Upgrade_Particle);
            car.AddComponent<PlayerController>();
            // What Prefab returns goes into cars, which becomes skins.carArray further down.
            cars[i] = Engine.Prefab(car);
        }

        // The camera is built after the prefabs, and the name lookup just below finds the one
        // Camera() created.
        Camera();
        GameObject cam = GameObject.Find("Main Camera");
        cam.AddComponent<CameraController>();
        cam.AddComponent<CameraSizeContro>();

        // This scene builds its own GamePoorManager and AndroidCallHelper instead of calling
        // Services, so the pool can take the bullet, gun fire and money prefabs.
        GamePoorManager pool = Make("GamePoorManager").AddComponent<GamePoorManager>();
        pool.bulletPrefab = bullet;
        pool.fireEffectPrefab = gunFire;
        pool.moneyEffectPrefab = money;
        Make("AndroidCallHelper").AddComponent<AndroidCallHelper>();

        SpriteRenderer sky = Make("Sky", null, 0, 0).AddComponent<SpriteRenderer>();
        SpriteRenderer building = Make("Building", null, 0, -2).AddComponent<SpriteRenderer>();
        Make("Cloud-1", null, -2, 4).AddComponent<CloudMove>();
        Make("Cloud-2", null, 2, 5).AddComponent<CloudMove>();

        // The floor slides up at start (Animator) and shakes; coins bounce on its ground and walls.
        GameObject floor = Make("Floor", null, 0, -0.55f);
        floor.AddComponent<Animator>();
        floor.AddComponent<FloorShake>();
        floor.AddComponent<BattleFloorController>();
        // The ground's local y of -4.6 under the floor at -0.55 puts it at world y -5.15.
        Make("Ground", floor.transform, 0, -4.6f).AddComponent<BoxCollider2D>().size = new Vector2(7.5f, 1f);
        // The walls at x ±4.25 are 1 wide, so their inner faces at ±3.75 bound a 7.5-wide strip.
        Make("Wall-Left", floor.transform, -4.25f, 0.55f).AddComponent<BoxCollider2D>().size = new Vector2(1f, 13.34f);
        Make("Wall-Right", floor.transform, 4.25f, 0.55f).AddComponent<BoxCollider2D>().size = new Vector2(1f, 13.34f);
        for (int i = 0; i < 5; i++)
        {
            // The five coins, A to E, sit at x -3, -1.5, 0, 1.5 and 3 at y 1. Index i sets both
            // coinType and the sprite number, so coin i gets coin_0(i+1).
            GameObject coin = Make("Coin-" + (char)('A' + i), null, -3f + 1.5f * i, 1f, GamePoorManager.TAG_COIN);
            coin.AddComponent<SpriteRenderer>().sprite = new Sprite("coin_0" + (i + 1));
            coin.AddComponent<Rigidbody2D>();
            coin.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
            Coin c = coin.AddComponent<Coin>();
            c.coinType = (ECoinType)i;
            c.particleImage = new Texture("coin_particle_0" + (i + 1));
        }

        GameObject battle = Make("BattleController", null, 0, 0, GamePoorManager.TAG_BATTLE_CONTROLLER);
        BattleManager battleManager = battle.AddComponent<BattleManager>();
        battle.AddComponent<BulletManager>();
        // The input area is tagged "Input" and covers the full 7.5 by 13.34 view at z -1.
        Area(Make("Input", null, 0, 0, "Input"), 7.5f, 13.34f, -1).gameObject.AddComponent<UserInput>();

        BattleSkinManager skins = Make("BattleSkinManager").AddComponent<BattleSkinManager>();
        skins.carArray = cars;
        skins.skySprites = new Sprite[ThemeCount];
        skins.buildingSprites = new Sprite[ThemeCount];
        for (int i = 0; i < ThemeCount; i++)
        {
            skins.skySprites[i] = new Sprite("st_sky_0" + (i + 1));
            skins.buildingSprites[i] = new Sprite("st_building_0" + (i + 1));
        }
        skins.skyRender = sky;
        skins.buildingRender = building;

        // MainPanels has to run before GuidePanels, which finds Panel-BattleUpgrade by name.
        Transform ui = Make("UI Root").transform;
        MainPanels(ui, battleManager, skins);
        BattlePanels(ui, battleManager, skins);
        GuidePanels(ui);

        Make("MatchFireWork").AddComponent<MatchFireWork>().matchController = firework;
        // This area covers the same view as Input but sits at z -2.
        Area(Make("Continue-Area"), 7.5f, 13.34f, -2).gameObject.AddComponent<BattleContinueInputWeight>();
    }

    static void MainPanels(Transform ui, BattleManager battleManager, BattleSkinManager skins)
    {
        GameObject upper = Make("Panel-MainUpper", ui);
        Slide(upper, new Vector3(0, 5.5f), new Vector3(0, 8f), false);
        foreach (string name in new[] { "Button-Setting", "Button-Car", "Button-BackThems", "Button-NoVabreting", "Button-SoundOff", "Button-Language", "Button-ResetBuy" })
            Button(name, upper.transform, "MAIN_ui_" + name.Substring(7).ToLower());
        Label("Label-BestScore", Sprite("Sprite-Crown", upper.transform, "MAIN_ui_crown").transform);
        Sprite("Sprite-Back", upper.transform, "MAIN_ui_back");
        MainUpperUIController mainUpper = upper.AddComponent<MainUpperUIController>();

        GameObject run = Make("Panel-MainRun", ui);
        Slide(run, new Vector3(0, -9f), new Vector3(0, -1f), true);
        Label("Label-Hold", run.transform, "Hold to play");
        MainRunPanelUIController mainRun = run.AddComponent<MainRunPanelUIController>();

        // Make's position (0, -5) equals the tween's from value, which Slide sets again because
        // the panel starts hidden.
        GameObject upgrade = Make("Panel-BattleUpgrade", ui, 0, -5f);
        Slide(upgrade, new Vector3(0, -5f), new Vector3(0, -9f), false);
        string[] tabs = { "Button-Speed", "Button-Fire", "Button-OnlineMoney", "Button-OfflineMoney" };
        for (int i = 0; i < tabs.Length; i++)
        {
            // Tab x positions are -2.7 + 1.8i, giving -2.7, -0.9, 0.9 and 2.7. Depth runs from 1
            // to 4 and the material from tab_01 to tab_04.
            UITexture texture = Make(tabs[i], upgrade.transform, -2.7f + 1.8f * i, 1.6f).AddComponent<UITexture>();
            texture.depth = i + 1;
            texture.material = new Material("tab_0" + (i + 1));
            texture.gameObject.AddComponent<UIButton>();
        }
        UISprite bottom = Sprite("Sprite-BottomBg", upgrade.transform, "MAIN_ui_bottom");
        Sprite("Sprite-Line", bottom.transform, "MAIN_ui_line", 0, 0.8f);
        // Fills the background with the four upgrade containers before the panel's controller is
        // added.
        UpgradeContainers(bottom.transform);
        BattleUpgradePanelController upgradePanel = upgrade.AddComponent<BattleUpgradePanelController>();
        upgradePanel.highLighMaterial = new Material("highlight");
        upgradePanel.logoSprite = Sprite("Sprite-CoinLogo", upgrade.transform, "MAIN_ui_logo", -2.5f, -1.2f);
        upgradePanel.bestSocreText = Label("Label-BestScore", upgrade.transform, "", -1.5f, -1.2f);

        GameObject coins = Make("Panel-Coin", ui);
        Slide(coins, new Vector3(5.5f, 6f), new Vector3(2.5f, 6f), true);
        Label("Label-Coin", Sprite("Sprite-Coin", coins.transform, "MAIN_ui_coin").transform);
        CoinPanelContro coinPanel = coins.AddComponent<CoinPanelContro>();

        GameObject offlinePanel = Make("Panel-OffLineCoin", ui);
        Slide(offlinePanel, new Vector3(0, -12f), Vector3.zero, false);
        UISprite offlineBg = Sprite("Sprite-OffLineCoinBg", offlinePanel.transform, "MAIN_ui_offline");
        Label("Label-OffLineCoin", offlineBg.transform);
        Button("Button-Collection", offlineBg.transform, "MAIN_ui_collect", -1, -1);
        ShakeButton("Button-Double", offlineBg.transform, "MAIN_ui_double", 1, -1);
        OffLineCoinShowPanel offlineShow = offlinePanel.AddComponent<OffLineCoinShowPanel>();
        offlineShow.gainCoinParticle = Effect("Effect-GainCoin", offlinePanel.transform, EParticleType.MoneyBoom_Particle);

        GameObject carPool = Make("Panel-CarPool", ui);
        // The scroll view's name contains a space, which Commands.Rest allows: "drag Scroll View
        // -300".
        UIScrollView scroll = Make("Scroll View", Sprite("Sprite-CarBg", carPool.transform, "MAIN_ui_carbg").transform).AddComponent<UIScrollView>();
        for (int i = 0; i < CarCount; i++)
        {
            // Cells sit 300 apart on x, from 0 to 2700.
            GameObject cell = Make("Car-Cell-0" + i, scroll.transform, 300 * i, 0);
            cell.AddComponent<SkeletonAnimation>();
            // Cell 0 holds the car owned from the start, never bought: it has no effect.
            if (i > 0) Effect("Effect-Buy", cell.transform, EParticleType.GoodThing_Particle);
        }
        Button("Button-Ok", carPool.transform, "MAIN_ui_ok", 0, -3);
        // Button-Ok and Button-Buy share (0, -3); the cost label is a child of Buy.
        Label("Label-Cost", Button("Button-Buy", carPool.transform, "MAIN_ui_buy", 0, -3).transform);
        Button("Button-Quit", carPool.transform, "MAIN_ui_quit", 3, 4);
        Label("Label-CarNumber", Make("Sprite", Make("Container-Upper", carPool.transform, 0, 4).transform).transform);
        CarPoolPanelContro carPanel = carPool.AddComponent<CarPoolPanelContro>();
        carPanel.skinManager = skins;

        GameObject themePool = Make("Panel-ThemePool", ui);
        for (int i = 0; i < ThemeCount; i++)
        {
            // Theme items Them-01 to Them-05 sit at x -2 to 2.
            GameObject item = Make("Them-0" + (i + 1), themePool.transform, -2 + i, 0);
            item.AddComponent<UIButton>();
            Sprite("Sprite-Back", item.transform, "st_bg_0" + (i + 1));
            Sprite("Sprite-Clock", item.transform, "MAIN_ui_clock");
            item.AddComponent<BackThemItem>();
        }
        Button("Button-Quit", themePool.transform, "MAIN_ui_quit", 3, 4);
        BackThemsPoolContro themePanel = themePool.AddComponent<BackThemsPoolContro>();
        themePanel.skinManager = skins;

        // These cross-links are set only after every main panel and both pools exist.
        mainUpper.carPoolPanel = carPanel;
        mainUpper.backThemsPoolContro = themePanel;
        battleManager.mainUpperUIController = mainUpper;
        battleManager.mainRunPanelUIController = mainRun;
        battleManager.battleUpgradePanelController = upgradePanel;
        battleManager.coinPanelContro = coinPanel;
        battleManager.offLineCoinShowPanel = offlineShow;
    }

    // The four upgrade containers, each with its label and its ad and buy buttons.
    static void UpgradeContainers(Transform bottom)
    {
        // containers and labels are parallel arrays, paired by index.
        string[] containers = { "Container-SpeedUp", "Container-DamageUp", "Container-OnLineCoinUp", "Container-OffLineCoinUp" };
        string[] labels = { "Label-FireSpeedNumber", "Label-DamageNumber", "Label-OnLineCoinGainNumber", "Label-OffLineCoinGainNumber" };
        for (int i = 0; i < containers.Length; i++)
        {
            Transform c = Make(containers[i], bottom).transform;
            Label(labels[i], c);
            ShakeButton("Button-AdUpdate", c, "MAIN_ui_ad");
            // Both buttons in a container sit at its origin; only the upgrade button gets a
            // Label-Cost child.
            ShakeButton("Button-UpGrade", c, "MAIN_ui_upgrade", 0, 0, "Label-Cost");
        }
        // Containers are found by child name, so each controller is added after its children
        // exist.
        bottom.Find(containers[0]).gameObject.AddComponent<SpeedUpContro>();
        bottom.Find(containers[1]).gameObject.AddComponent<DamageUpController>();
        bottom.Find(containers[2]).gameObject.AddComponent<OnLineCoinUpContro>();
        bottom.Find(containers[3]).gameObject.AddComponent<OffLineCoinUpContro>();
    }

    static void BattlePanels(Transform ui, BattleManager battleManager, BattleSkinManager skins)
    {
        GameObject pause = Make("Panel-Pause", ui);
        Sprite("Sprite-Pause", pause.transform, "BATTLE_ui_pause");
        pause.AddComponent<UIButton>();
        PausePanelContro pausePanel = pause.AddComponent<PausePanelContro>();

        GameObject upper = Make("Panel-BattleUpper", ui);
        // The battle upper panel starts hidden at (0, 8) and is shown at (0, 5.5).
        Slide(upper, new Vector3(0, 8f), new Vector3(0, 5.5f), false);
        Label("Label-Score", upper.transform, "0").gameObject.AddComponent<ScoreContro>();
        GameObject exp = Make("Progress-Exp", upper.transform, 0, -0.6f);
        exp.AddComponent<UIProgressBar>();
        Label("Label-CurrentLv", exp.transform, "1", -2);
        Label("Label-NextLv", exp.transform, "2", 2);
        Label("Label-PercentValue", exp.transform);
        exp.AddComponent<SliderExpContro>();
        Button("Button-Pause", upper.transform, "BATTLE_ui_pause_btn", -3, 0);
        BattleUpperUIController battleUpper = upper.AddComponent<BattleUpperUIController>();
        battleUpper.pausePanelContro = pausePanel;

        GameObject die = Make("Panel-Die", ui);
        Slide(die, new Vector3(0, -12f), Vector3.zero, false);
        Transform again = Make("Again-Reward", die.transform).transform;
        UIButton againBtn = ShakeButton("Button-Again", again, "BATTLE_ui_revive");
        // The countdown fill sprite is a child of the revive button and carries FillContro.
        Sprite("Sprite-Fill", againBtn.transform, "BATTLE_ui_fill").gameObject.AddComponent<FillContro>();
        Label("Label-CountDown", again, "5", 0, 1);
        Button("Button-Continue", die.transform, "BATTLE_ui_continue", 0, -2);
        die.AddComponent<DiePanelContro>();

        GameObject lose = Make("Panel-Lose", ui);
        Slide(lose, new Vector3(0, -12f), Vector3.zero, false);
        Label("Label-Score", lose.transform, "0", 0, 3);
        Label("Label-BestScore", lose.transform, "", 0, 2.4f);
        Label("Label-CompletePercent", lose.transform, "", 0, 1.8f);
        GameObject loseExp = Make("Progress-Exp", lose.transform, 0, 1.2f);
        loseExp.AddComponent<UISlider>();
        Label("Label-CurrentLv", loseExp.transform, "", -2);
        Label("Label-NextLv", loseExp.transform, "", 2);
        Button("Button-Continue", lose.transform, "BATTLE_ui_continue", 0, -3);
        Sprite("Sprite-BackBottom", lose.transform, "BATTLE_ui_backbottom", 0, -1);
        Label("Label-Bouns", lose.transform, "Bonus", 0, -0.5f);
        // The gain-coin button carries the Label-GainCoin child.
        ShakeButton("Button-GainCoin", lose.transform, "BATTLE_ui_gaincoin", 0, -1, "Label-GainCoin");
        LosePanelController losePanel = lose.AddComponent<LosePanelController>();
        losePanel.colorTailController = Effect("Effect-ColorTail", lose.transform, EParticleType.ColorTail_Particle);
        losePanel.gainCoinParticle = Effect("Effect-GainCoin", lose.transform, EParticleType.MoneyBoom_Particle);

        GameObject win = Make("Panel-Win", ui);
        Slide(win, new Vector3(0, -12f), Vector3.zero, false);
        Transform winBox = Make("Win", win.transform).transform;
        Label("Label-CurrentLv", winBox, "", -2, 1);
        Label("Label-NextLv", winBox, "", 2, 1);
        Label("Label-LevelInfo", winBox, "", 0, 0);
        Label("Label-Score", winBox, "", 0, -1);
        // The win panel's firework effect is both created as a child and assigned to the
        // controller in one step.
        win.AddComponent<WinPanelController>().fireworkPaticle = Effect("Effect-FireWork", win.transform, EParticleType.FireWork_Particle);

        GameObject unlock = Make("Panel-UnLockTheme", ui);
        Slide(unlock, new Vector3(0, -12f), Vector3.zero, false);
        unlock.AddComponent<UIButton>();
        GameObject them = Make("Panel-Them", unlock.transform);
        them.AddComponent<Animator>();
        Sprite("Sprite-Them", them.transform, "st_bg_01");
        Effect("Effect-Unlock", unlock.transform, EParticleType.FireWork_Particle);
        // The unlock panel's controller shares the skin manager with the car and theme pools.
        unlock.AddComponent<UnLockBackThemPanel>().battleSkinManager = skins;

        battleManager.battleUpperUIController = battleUpper;
        battleManager.losePanelController = losePanel;
    }

    static void GuidePanels(Transform ui)
    {
        GameObject guides = Make("Panel-Guides", ui);
        string[] pages = { "Panel-GuideOne", "Panel-GuideTwo", "Panel-GuideThree", "Panel-GuideFour", "Panel-GuideFive" };
        UIButton[] buttons = new UIButton[pages.Length];
        for (int i = 0; i < pages.Length; i++)
        {
            GameObject page = Make(pages[i], guides.transform);
            Slide(page, new Vector3(-9f, 0), Vector3.zero, false);
            Label("Label-Tip", page.transform, "Guide " + (i + 1));
            // Every page's button is named Button-OK; the array keeps them apart by index.
            buttons[i] = Button("Button-OK", page.transform, "GUIDE_ui_ok", 0, -2);
        }
        GuideManager guideManager = guides.AddComponent<GuideManager>();
        // GuideManager is added first so its methods can be bound. Pages one to four call
        // OnGuideBtnClick and page five calls OnGuideFiveBtnClick.
        for (int i = 0; i < pages.Length - 1; i++) buttons[i].onClick.Add(new EventDelegate(guideManager.OnGuideBtnClick));
        buttons[pages.Length - 1].onClick.Add(new EventDelegate(guideManager.OnGuideFiveBtnClick));

        // Requires MainPanels to have built an active Panel-BattleUpgrade, since GameObject.Find
        // skips inactive objects.
        Transform upgrade = GameObject.Find("Panel-BattleUpgrade").transform;
        GameObject guide = Make("Panel-UpgradeGuide", ui, 0, -5f);
        Make("Texture-HandLeft", Make("HandParent", Button("Button-Fire", guide.transform, "GUIDE_ui_fire", -0.9f, 1.6f).transform).transform).AddComponent<UITexture>();
        Transform guideSpeed = Make("Container-SpeedUp", Sprite("Sprite-BottomBg", guide.transform, "GUIDE_ui_bottom").transform).transform;
        Make("Texture-HandRight", Make("HandParent", Button("Button-UpGrade", guideSpeed, "MAIN_ui_upgrade").transform).transform).AddComponent<UITexture>();
        UpgradeGuideManager upgradeGuide = guide.AddComponent<UpgradeGuideManager>();
        // These paths are relative to the upgrade panel and match what UpgradeContainers built
        // under Sprite-BottomBg.
        upgradeGuide.speedUpContro = upgrade.Find("Sprite-BottomBg/Container-SpeedUp").GetComponent<SpeedUpContro>();
        upgradeGuide.damageUpController = upgrade.Find("Sprite-BottomBg/Container-DamageUp").GetComponent<DamageUpController>();
        upgradeGuide.upgradePanelContro = upgrade.GetComponent<BattleUpgradePanelController>();
        // The hand guide highlights the real Button-Speed tab on the upgrade panel, not a copy
        // inside the guide.
        Make("Panel-HandGuide", guide.transform).AddComponent<PanelGuide>().highlight = upgrade.Find("Button-Speed").gameObject;
    }

    static void ExamplesScene()
    {
        Camera();
        Services();
        Make("UIManager").AddComponent<UIManager>();

        // UGUI: widgets ending in _N and _C register with their panel; _S children with their _C.
        GameObject canvas = Make("Canvas", null, 375, 667);
        GameObject panel = Make("Panel-Upgrade", canvas.transform);
        Make("Image_BG_N", panel.transform).AddComponent<Image>();
        foreach (string name in new[] { "Button_SpeedUp_N", "Button_DamageUp_N", "Button_OnLineDegreenUp_N", "Button_OffLineDegreenUp_N" })
        {
            GameObject button = Make(name, panel.transform);
            button.AddComponent<Image>();
            button.AddComponent<UnityEngine.UI.Button>();
            // Split('_')[1] keeps the middle word, so "Button_SpeedUp_N" shows "SpeedUp".
            Make("Text", button.transform).AddComponent<Text>().text = name.Split('_')[1];
        }
        GameObject group = Make("Group_Info_C", panel.transform);
        Make("Text_Title_S", group.transform).AddComponent<Text>().text = "Upgrade";
        Make("Slider_Volume_S", group.transform).AddComponent<Slider>();
        panel.AddComponent<UpgradeCtr>();

        // NGUI: the sprite-depth upgrade tabs.
        GameObject tabs = Make("Panel-UpgradeTabs", null, 0, -4);
        // Only the tween's to value is set, to (0, -9).
        tabs.AddComponent<TweenPosition>().to = new Vector3(0, -9);
        string[] names = { "Button-Speed", "Button-Fire", "Button-OnlineMoney", "Button-OfflineMoney" };
        // Here the tabs are sprite buttons with UISprite depths 1 to 4, rather than textures with
        // materials.
        for (int i = 0; i < names.Length; i++) Button(names[i], tabs.transform, "tab_0" + (i + 1), -2.7f + 1.8f * i, 1.6f).GetComponent<UISprite>().depth = i + 1;
        UISprite bottom = Sprite("Sprite-BottomBg", tabs.transform, "MAIN_ui_bottom");
        Sprite("Sprite-Line", bottom.transform, "MAIN_ui_line");
        UpgradeContainers(bottom.transform);
        tabs.AddComponent<UpgradePanelContro>();

        // NGUI inventory.
        GameObject inventory = Make("Inventory", null, -3, 3);
        InvDatabase database = inventory.AddComponent<InvDatabase>();
        database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10, iconName = "icon_sword" });
        database.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 15, iconName = "icon_shield" });
        database.items.Add(new InvBaseItem { id = 3, name = "Helmet", slot = InvBaseItem.Slot.Body, minItemLevel = 2, maxItemLevel = 8, iconName = "icon_helmet" });
        InvEquipment equipment = inventory.AddComponent<InvEquipment>();
        // Sword and Shield, ids 1 and 2 from the database above.
        inventory.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
        Sprite("Button-EquipRandom", inventory.transform, "button", 0, -1).gameObject.AddComponent<EquipRandomItem>().equipment = equipment;
        InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body };
        for (int i = 0; i < slots.Length; i++)
        {
            // One slot per entry, at x 0, 1 and 2, named from the enum, for example Slot-Weapon.
            GameObject slotObject = Make("Slot-" + slots[i], inventory.transform, i, 1);
            UIEquipmentSlot slot = slotObject.AddComponent<UIEquipmentSlot>();
            slot.equipment = equipment;
            slot.slot = slots[i];
            slot.icon = Sprite("Icon", slotObject.transform, "");
            slot.label = Label("Label", slotObject.transform);
        }

        // Spine examples.
        GameObject spineboy = Make("Spineboy", null, 0, 0);
        spineboy.AddComponent<SkeletonAnimation>().AnimationName = "idle";
        SpineboyBeginnerModel model = spineboy.AddComponent<SpineboyBeginnerModel>();
        spineboy.AddComponent<SpineboyBeginnerInput>().model = model;
        ConstrainedCamera follow = Make("Constrained-Camera", null, 0, 0).AddComponent<ConstrainedCamera>();
        follow.target = spineboy.transform;
        // The follow offset, min and max all hold z at -10, the same depth as the main camera.
        follow.offset = new Vector3(0, 1, -10);
        follow.min = new Vector3(-5, -1, -10);
        follow.max = new Vector3(5, 3, -10);
        GameObject draggable = Make("Draggable", null, 2, -2);
        draggable.AddComponent<BoxCollider2D>().isTrigger = true;
        draggable.AddComponent<DraggableTransform>();

        // PoolManager.
        GameObject sparkPrefab = Make("Spark");
        sparkPrefab.AddComponent<ParticleSystem>().main.duration = 0.5f;
        Engine.Prefab(sparkPrefab);
        // The pool name has to match spawner.poolName below, and both are "ParticlePool".
        Make("ParticlePool").AddComponent<SpawnPool>().poolName = "ParticlePool";
        ReallySimpleParticleSpawner spawner = Make("Spawner", null, 0, 2).AddComponent<ReallySimpleParticleSpawner>();
        spawner.poolName = "ParticlePool";
        spawner.prefab = sparkPrefab.GetComponent<ParticleSystem>();
        Make("BulletPool").AddComponent<SpawnPool>().poolName = "BulletPool";
        Make("BulletRecycler").AddComponent<BulletRecycler>();

        // The bullets pool of the plain BulletsManager loads its prefab from Resources.
        GameObject bullets = Make("Bullet");
        bullets.AddComponent<SpriteRenderer>().sprite = new Sprite("bullet");
        bullets.AddComponent<Bullets>();
        // The prefab is registered under "Bullet" before BulletsManager is constructed, since it
        // loads the prefab from Resources.
        Resources.Register("Bullet", Engine.Prefab(bullets));
        bulletsManager = new BulletsManager();

        // Effects and helpers.
        GameObject shadow = Make("Shadow", null, 0, -4.7f);
        shadow.AddComponent<SpriteRenderer>().sprite = new Sprite("shadow");
        shadow.AddComponent<ShadonContro>();
        Make("Smoke").AddComponent<DestroyAfter>();
        Make("RunAnim").AddComponent<RunAnimListener>();
        // A single object carries all four helper components.
        GameObject empty = Make("Empty");
        empty.AddComponent<AddPlayer>();
        empty.AddComponent<EffectsManager>();
        empty.AddComponent<StoneController>();
        empty.AddComponent<StonesManager>();
    }
}
