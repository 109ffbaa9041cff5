// The game's scenes, built from code as the Unity scenes would hold them (objects, components, inspector
// values), in build order: loader, home, tutorial, game. Art is not here: sprites are blank placeholders.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// JsonUtility cannot read a bare array at the top level, so the shop JSON is read into this
    /// wrapper. The field name ItemLists must match the key in ShopCatalogue.json.
    /// </summary>
    [Serializable]
    class Catalogue
    {
        public ShopItemList[] ItemLists;
    }

    /// <summary>
    /// Each scene builder is registered under its name. The home, tutorial and game names come from
    /// the Scene enum, so loading by a Scene value finds the matching builder. Game returns its
    /// canvas, so it is wrapped in a lambda that drops the return value.
    /// </summary>
    public static void Add()
    {
        SceneManager.AddScene("loader", Loader);
        SceneManager.AddScene(Scene.home.ToString(), Home);
        SceneManager.AddScene(Scene.tutorial.ToString(), Tutorial);
        SceneManager.AddScene(Scene.game.ToString(), () => Game());
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. With a null
    /// parent they are world coordinates, and z is always 0. The active flag is applied last, after
    /// the object is placed.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    /// <summary>
    /// The component goes on a new object of its own. With active false, it is added to an object
    /// that is already inactive, so Unity holds back its Awake until the object is shown.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Add<T>(Obj(name, parent, active: active)); }

    /// <summary>
    /// Each label is a Text component on its own child object, and it starts empty unless text is
    /// given.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The caption is a child object named after the button plus "Label". Characters later finds
    /// the Select button's caption through this child.
    /// </summary>
    static Button Btn(string name, Transform parent, string label)
    {
        Button button = Add<Button>(name, parent);
        Label(name + "Label", button.transform, label);
        return button;
    }

    /// <summary>
    /// The file is read again on every call. The shop dialog and the GameController therefore each
    /// get their own arrays. Each item's sprite path is built from its id; for example, an ItemId
    /// of "Arrow" loads "SkillImage/ArrowSkill" from Resources.
    /// </summary>
    static ShopItemList[] ShopCatalogue()
    {
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ShopCatalogue.json"));
        ShopItemList[] lists = JsonUtility.FromJson<Catalogue>(json).ItemLists;
        foreach (ShopItemModel item in lists.SelectMany(l => l.ItemList))
            item.ItemImage = Resources.Load<Sprite>("SkillImage/" + item.ItemId + "Skill");
        return lists;
    }

    /// <summary>
    /// The camera sits at z -10 so that it is in front of the 2D scene, which is built at z 0.
    /// CameraConfig is given the same camera.
    /// </summary>
    static Camera MainCamera()
    {
        GameObject go = Obj("Main Camera");
        go.transform.localPosition = new Vector3(0, 0, -10);
        Camera camera = Add<Camera>(go);
        Add<CameraConfig>(go).theCamera = camera;
        return camera;
    }

    /// <summary>
    /// One child AudioSource is made for each AudioListing name, in the order Enum.GetNames returns
    /// them. Background music gets a separate source. Home and Game both call this, so each scene
    /// builds its own AudioManager.
    /// </summary>
    static void Audio()
    {
        AudioManager audio = Add<AudioManager>("AudioManager", null);
        audio._au = Enum.GetNames(typeof(AudioListing)).Select(n => Add<AudioSource>(n, audio.transform)).ToArray();
        audio._bgMusic = Add<AudioSource>("Music", audio.transform);
    }

    /// <summary>
    /// The 1920×1080 rect is centred at (960, 540), so its corner lands on the origin.
    /// </summary>
    static RectTransform Canvas()
    {
        var canvas = (RectTransform)Obj("Canvas", null, 960, 540).transform;
        canvas.sizeDelta = new Vector2(1920, 1080);
        return canvas;
    }

    /// <summary>
    /// Dialogs start inactive. Only components that derive from BaseDialog also get a Panel image
    /// and a Content rect; any other T is just the bare component.
    /// </summary>
    static T Dialog<T>(string name, Transform parent) where T : Component
    {
        T dialog = Add<T>(name, parent, false);
        if (dialog is BaseDialog d)
        {
            d.panel = Add<Image>("Panel", dialog.transform);
            d.rect = (RectTransform)Obj("Content", dialog.transform).transform;
        }
        return dialog;
    }

    /// <summary>
    /// The loading overlay groups a black panel, a logo and a "Loading..." label under one Loading
    /// object.
    /// </summary>
    static void Loader()
    {
        GameObject go = Obj("Loader");
        DorrinexLoader loader = Add<DorrinexLoader>(go);
        loader.loadingObject = Obj("Loading", go.transform);
        loader.panel = Add<Image>("Panel", loader.loadingObject.transform);
        loader.panel.color = Color.black;
        loader.logo = Add<Image>("Logo", loader.loadingObject.transform);
        loader.loadingText = Label("LoadingText", loader.loadingObject.transform, "Loading...");

        // The ad manager gets banner, interstitial and rewarded unit ids for Android and for iOS,
        // plus a pair of store ids for the other ad service.
        AdManager ads = Add<AdManager>(go);
        ads.admob = new AdmobModel
        {
            android = new AdmobAdUnit { bannerId = "ca-app-pub-3940256099942544/6300978111", interstitalId = "ca-app-pub-3940256099942544/1033173712", rewardedId = "ca-app-pub-3940256099942544/5224354917" },
            iOS = new AdmobAdUnit { bannerId = "ca-app-pub-3940256099942544/2934735716", interstitalId = "ca-app-pub-3940256099942544/4411468910", rewardedId = "ca-app-pub-3940256099942544/1712485313" }
        };
        ads.unityAdModel = new UnityAdModel { PlayStoreId = "1234567", AppStoreId = "1234568" };

        // The analytics manager and its GoogleAnalyticsV4 component share the loader's object.
        Add<AnalyticsManager>(go).googleAnalytics = Add<GoogleAnalyticsV4>(go);
    }

    static void Home()
    {
        Camera camera = MainCamera();
        // Both extra camera components are handed the camera created just above.
        Add<iPadCamara>(camera.gameObject).Camera = camera;
        Add<CameraThemeColor>(camera.gameObject).camera = camera;
        Audio();
        // The button click sound has its own AudioSource, separate from the ones AudioManager
        // holds.
        AudioClient click = Add<AudioClient>("ButtonSound", null);
        click.audio = Add<AudioSource>(click.gameObject);
        Add<FunnyHead>("ArcherHead", null);

        RectTransform canvas = Canvas();
        MenuSceneManager menu = Add<MenuSceneManager>("Menu", canvas);
        Add<TextFocusEffect>(menu.gameObject).text = Label("Title", menu.transform, "ARCHER");
        // Object names drop the spaces while the captions keep them; for example, "Single player"
        // becomes an object named "Singleplayer" with the caption "Single player".
        foreach (string button in new[] { "Single player", "Two players", "Training", "Ranking", "Options", "Shop", "Characters", "Stats" })
            Btn(button.Replace(" ", ""), menu.transform, button);

        OptionDialog options = Dialog<OptionDialog>("OptionDialog", canvas);
        options.sound = Add<Toggle>("Sound", options.transform);
        options.music = Add<Toggle>("Music", options.transform);
        options.vibrate = Add<Toggle>("Vibrate", options.transform);
        options.leftHand = Add<Toggle>("LeftHand", options.transform);
        options.rightHand = Add<Toggle>("RightHand", options.transform);
        options.orbit = Add<Toggle>("Orbit", options.transform);
        menu.optionDialog = options;

        // The shop and character dialogs are built by their own helpers and then handed to the
        // menu.
        menu.shopDialog = Shop(canvas);
        menu.CharacterSelectDialog = Characters(canvas);

        CharacterStatDialog stats = Dialog<CharacterStatDialog>("CharacterStatDialog", canvas);
        stats.headshots = Label("Headshots", stats.transform);
        stats.coins = Label("Coins", stats.transform);
        stats.accuracy = Label("Accuracy", stats.transform);
        stats.shots = Label("Shots", stats.transform);
        stats.kills = Label("Kills", stats.transform);
        stats.deaths = Label("Deaths", stats.transform);
        stats.alcohols = Label("Alcohols", stats.transform);
        stats.freeze = Label("Freeze", stats.transform);
        stats.hearts = Label("Hearts", stats.transform);
        menu.characterStatDialog = stats;

        // The exit and rate dialogs hold only a question label on top of the panel that Dialog
        // adds.
        menu.exitDialog = Dialog<ExitDialog>("ExitDialog", canvas);
        Label("Question", menu.exitDialog.transform, "Do you want to quit?");
        menu.rateDialog = Dialog<RateDialog>("RateDialog", canvas);
        Label("Question", menu.rateDialog.transform, "Do you like Archer? Rate it!");
        // The about box is added inactive, and the menu keeps a reference to its GameObject rather
        // than to the component.
        menu.dorrinexBoxPanel = Add<DorrinexIntro>("DorrinexBox", canvas, false).gameObject;
        Label("About", menu.dorrinexBoxPanel.transform, "More games by Dorrinex");
    }

    static ShopDialog Shop(Transform canvas)
    {
        ShopDialog shop = Dialog<ShopDialog>("ShopDialog", canvas);
        // The tabs are in the order arrows, bows, skills. Unselected tabs use a mid grey with
        // every channel at 0.5.
        shop.tabs = new[] { "ArrowsTab", "BowsTab", "SkillsTab" }.Select(n => Add<Image>(n, shop.transform)).ToArray();
        shop.tabOffColor = new Color(0.5f, 0.5f, 0.5f);
        shop.ItemLists = ShopCatalogue();
        shop.YourCoin = Label("YourCoin", shop.transform);
        shop.container = (RectTransform)Obj("Container", shop.transform).transform;

        // Only one row is built. It sits under the container and is given to the dialog as model,
        // with a link back to the dialog.
        ShopItemRow row = Add<ShopItemRow>("Row", shop.container);
        row.ShopDialog = shop;
        row.thumb = Add<Image>("Thumb", row.transform);
        row.caption = Label("Caption", row.transform);
        row.description = Label("Description", row.transform);
        // The amount label and the price label each sit on a parent object of their own (Badge and
        // PriceTag).
        row.badge = Label("Amount", Obj("Badge", row.transform).transform);
        row.price = Label("Price", Obj("PriceTag", row.transform).transform);
        row.eqip = Btn("Equip", row.transform, "Equip");
        row.buy = Btn("Buy", row.transform, "Buy");
        shop.model = row;

        // Range(1, 3) yields 1, 2 and 3, which gives Slot1 to Slot3. That is the same count as the
        // entries in GameData.SkillSelected.
        shop.SkillSelected = Enumerable.Range(1, 3).Select(i =>
        {
            SkillSelectButton slot = Add<SkillSelectButton>("Slot" + i, shop.transform);
            slot.Image = Add<Image>(slot.gameObject);
            return slot;
        }).ToArray();
        return shop;
    }

    static CharacterSelectDialog Characters(Transform canvas)
    {
        CharacterSelectDialog dialog = Dialog<CharacterSelectDialog>("CharacterSelectDialog", canvas);
        dialog.next = Btn("Next", dialog.transform, ">");
        dialog.previous = Btn("Previous", dialog.transform, "<");
        // The Select button starts with an empty caption. Its Text is found with includeInactive
        // true, because the dialog is still inactive at this point.
        dialog.select = Btn("Select", dialog.transform, "");
        dialog.selectText = dialog.select.GetComponentInChildren<Text>(true);
        dialog.condition = Label("Condition", dialog.transform);
        dialog.characterName = Label("CharacterName", dialog.transform);
        // Each entry gives the number of enemies killed that the character requires: 0, 10, 30 and
        // 60. Male, Female, Goblin and Worm match the names of the characters built in Game's
        // character factory.
        dialog.Characters = new[]
        {
            Condition(dialog, "Male", "Robin", 0),
            Condition(dialog, "Female", "Marian", 10),
            Condition(dialog, "Goblin", "Goblin", 30),
            Condition(dialog, "Worm", "Worm", 60),
            Condition(dialog, "ComingSoon", "???", 0)
        };
        // Index 4 is the "ComingSoon" entry, so this must change if the list is reordered.
        dialog.Characters[4].Selectable = false;
        return dialog;
    }

    static CharacterCondition Condition(CharacterSelectDialog dialog, string name, string realName, int kills)
    {
        // Each preview object starts hidden under the dialog. The shown name is white.
        return new CharacterCondition
        {
            CharacterObject = Obj(name + "Preview", dialog.transform, active: false),
            CharacterName = name,
            CharacterRealName = realName,
            CharacterRealNameColor = Color.white,
            EnemiesKilled = kills
        };
    }

    static void Tutorial()
    {
        // The tutorial reuses the full game scene. Its manager is placed under the canvas that
        // Game returns.
        TutorialManager tutorial = Add<TutorialManager>("TutorialManager", Game());
        tutorial.Steps = new[]
        {
            Label("Step1", tutorial.transform, "Drag back and release: hit the enemy's body").gameObject,
            Label("Step2", tutorial.transform, "Now a headshot!").gameObject
        };
    }

    static RectTransform Game()
    {
        Camera camera = MainCamera();
        // The background holds two sprite renderers, Bg and Fade, plus three Resources paths.
        GameRandomBackground background = Add<GameRandomBackground>("Background", null);
        background.bg = Add<SpriteRenderer>("Bg", background.transform);
        background.fadeSprite = Add<SpriteRenderer>("Fade", background.transform);
        background.Path = new[] { "Backgrounds/Forest", "Backgrounds/Desert", "Backgrounds/Snow" };
        Audio();

        RectTransform canvas = Canvas();
        GameSceneManager scene = Add<GameSceneManager>("GameSceneManager", null);
        scene.Canvas = canvas;
        scene.MainCamera = camera;

        CharacterFactory factory = Add<CharacterFactory>("CharacterFactory", null);
        // The factory's children are named for lookup. Only "Enemy" and the wizard are built on
        // the right side, which is the mirrored side.
        factory.characters = new BaseCharacter[]
        {
            Archer("Male", CharacterListing.Male, false, factory.transform),
            Archer("Female", CharacterListing.Female, false, factory.transform),
            Archer("Goblin", CharacterListing.Goblin, false, factory.transform),
            Worm(factory.transform),
            Archer("Enemy", CharacterListing.Enemy, true, factory.transform),
            Wizard(factory.transform)
        };

        WeaponFactory weapons = Add<WeaponFactory>("WeaponFactory", null);
        // Bows that are not held by anyone have a null character and are built unmirrored (s = 1).
        // They are then hidden.
        weapons.weapons = new[] { Bow("Bow", weapons.transform, null, 1), Bow("HunterBow", weapons.transform, null, 1), Bow("DragonBow", weapons.transform, null, 1) };
        foreach (Bow bow in weapons.weapons) bow.gameObject.SetActive(false);
        ((Bow)weapons.weapons[1]).DamagePlus = 1;
        ((Bow)weapons.weapons[2]).DamagePlus = 1;
        ((Bow)weapons.weapons[2]).ArrowSpeedMultiples = 1.2f;

        // Every prefab is built inactive. The lines below reach some of them by index, so this
        // order matters.
        PoolManager pool = Add<PoolManager>("PoolManager", null);
        pool.prefabs = new[]
        {
            Add<Arrow>("Arrow", pool.transform, false).gameObject,
            Add<Arrow>("LightArrow", pool.transform, false).gameObject,
            Add<CircleCollider2D>("EnergyShield", pool.transform, false).gameObject,
            Add<ParticleSystem>("Bleeding", pool.transform, false).gameObject,
            Add<ParticleSystem>("MetalCrash", pool.transform, false).gameObject,
            Add<ParticleSystem>("Healing", pool.transform, false).gameObject,
            Add<SpriteRenderer>("OrbitPoint", pool.transform, false).gameObject,
            Add<FireBall>("FireBall", pool.transform, false).gameObject,
            Add<PoisonBall>("PoisonBall", pool.transform, false).gameObject,
            Add<FireBall>("Meteor", pool.transform, false).gameObject
        };
        // Index 2 is EnergyShield. The EnegyShield component is added to it here, after its
        // collider radius is set to 1.3.
        pool.prefabs[2].GetComponent<CircleCollider2D>().radius = 1.3f;
        Add<EnegyShield>(pool.prefabs[2]);
        // Index 3 is Bleeding. Its script goes on the same object as the ParticleSystem it plays.
        Add<Bleeding>(pool.prefabs[3]);
        // Index 9 is Meteor, a FireBall raised from its defaults of speed 8 and damage 1 to speed
        // 10 and damage 2.
        pool.prefabs[9].GetComponent<FireBall>().Speed = 10;
        pool.prefabs[9].GetComponent<FireBall>().Damage = 2;

        GameController controller = Add<GameController>("GameController", null);
        // This is the second read of the catalogue, so it gives a separate copy from the shop's.
        controller.ItemInfo = ShopCatalogue();
        controller.Background = background;
        // These names match the factory objects "Enemy" and "Wizard", and CreateEnemy picks one of
        // them at random.
        controller.EnemyNames = new[] { "Enemy", "Wizard" };
        Add<GloryTextManager>("GloryTextManager", null);

        // The UI pool holds inactive templates: a health bar with a maximum of 100, a coin, and a
        // glory text.
        UIObjectPool ui = Add<UIObjectPool>("UIObjectPool", canvas);
        HealthBar bar = Add<HealthBar>("HealthBar", ui.transform, false);
        bar.CanvasGroup = Add<CanvasGroup>(bar.gameObject);
        bar.thumb = (RectTransform)Obj("Thumb", bar.transform).transform;
        bar.MaxBar = 100;
        Coin coin = Add<Coin>("Coin", ui.transform, false);
        coin.img = Add<Image>(coin.gameObject);
        ui.prefabs = new[] { bar.gameObject, coin.gameObject, Add<Text>("GloryText", ui.transform, false).gameObject };

        Hud(canvas);
        // HUD1vs1 opens this dialog when a round ends. The left and right win labels are kept as
        // GameObjects.
        TwoPlayerGameOverDialog twoPlayer = Dialog<TwoPlayerGameOverDialog>("TwoPlayerGameOverDialog", canvas);
        twoPlayer.left = Label("LeftWins", twoPlayer.transform, "Left player wins!").gameObject;
        twoPlayer.right = Label("RightWins", twoPlayer.transform, "Right player wins!").gameObject;
        twoPlayer.score = Label("Score", twoPlayer.transform);
        Add<HUD1vs1>("HUD1vs1", canvas).TwoPlayerGameOverDialog = twoPlayer;

        TrainingManager training = Add<TrainingManager>("TrainingManager", null);
        training.TrainingModeDialog = Dialog<TrainingModeDialog>("TrainingModeDialog", canvas);
        TrainingGameOverDialog trainingOver = Dialog<TrainingGameOverDialog>("TrainingGameOverDialog", canvas);
        trainingOver.excellent = Label("Excellent", trainingOver.transform);
        trainingOver.great = Label("Great", trainingOver.transform);
        trainingOver.cool = Label("Cool", trainingOver.transform);
        training.TrainingGameOverDialog = trainingOver;
        // The training target is a 0.3×2 box on LAYER_ENEMY_CHARACTER, the same layer
        // GameController gives to enemy characters.
        training.Target = Add<BoxCollider2D>("Target", training.transform, false).gameObject;
        training.Target.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 2);
        training.Target.layer = GameController.LAYER_ENEMY_CHARACTER;
        controller.TrainingManager = training;
        // Returning the canvas lets Tutorial hang its manager on it.
        return canvas;
    }

    static void Hud(RectTransform canvas)
    {
        HUDCombat hud = Add<HUDCombat>("HUDCombat", canvas);
        // On the 1080-high canvas, y 480 puts the top bar 60 units below the top edge, which is at
        // 540.
        hud.TopBar = (RectTransform)Obj("TopBar", hud.transform, 0, 480).transform;
        hud.CoinText = Label("Coins", hud.TopBar, "0");
        hud.KillText = Label("Kills", hud.TopBar, "0");
        // There are three plain skill buttons and three cooldown skill buttons, each numbered 1 to
        // 3 and starting hidden.
        hud.SkillButtons = Enumerable.Range(1, 3).Select(i =>
        {
            SkillButton skill = Add<SkillButton>("Skill" + i, hud.transform, false);
            Add<Button>(skill.gameObject);
            skill.Image = Add<Image>(skill.gameObject);
            skill.BadgeValue = Label("Amount", skill.transform);
            skill.SelectedMask = Add<Image>("Selected", skill.transform, false);
            return skill;
        }).ToArray();
        hud.SkillCooldownButtons = Enumerable.Range(1, 3).Select(i =>
        {
            SkillButtonCooldown skill = Add<SkillButtonCooldown>("CooldownSkill" + i, hud.transform, false);
            Add<Button>(skill.gameObject);
            skill.Image = Add<Image>(skill.gameObject);
            skill.BadgeValue = Label("Amount", skill.transform);
            skill.CooldownPanel = Add<Image>("Cooldown", skill.transform);
            return skill;
        }).ToArray();
        // The pause button is created, but no listener is attached here.
        Btn("PauseButton", hud.transform, "II");

        hud.PauseDialog = Dialog<PauseDialog>("PauseDialog", canvas);
        hud.PauseDialog.CountdownText = Label("Countdown", hud.PauseDialog.transform);

        hud.MoreChanceDialog = Dialog<MoreChanceDialog>("MoreChanceDialog", canvas);
        hud.MoreChanceDialog.countdownText = Label("Countdown", hud.MoreChanceDialog.transform);
        hud.MoreChanceDialog.moreChangeButton = Btn("WatchVideo", hud.MoreChanceDialog.transform, "One more chance");

        GameOverDialog over = Dialog<GameOverDialog>("GameOverDialog", canvas);
        over.KillText = Label("Kills", over.transform);
        over.HeadshotText = Label("Headshots", over.transform);
        over.AccuracyText = Label("Accuracy", over.transform);
        over.CoinText = Label("Coins", over.transform);
        over.WatchVideo = Btn("WatchVideo", over.transform, "More coins");
        over.MenuButton = Btn("Menu", over.transform, "Menu");
        over.ReplayButton = Btn("Replay", over.transform, "Replay");
        over.ShareButton = Btn("Share", over.transform, "Share");
        // The sharing component goes on the Share button's own object.
        Add<SNSSharing>(over.ShareButton.gameObject);
        hud.GameOverDialog = over;
    }

    // A character's parts; a right-handed one is the mirror image of a left-handed one.
    static T Character<T>(string name, CharacterListing kind, bool right, Transform parent) where T : BaseCharacter
    {
        // s mirrors every x offset; for example, a right-side character gets its AxisHand at x
        // -0.2 instead of 0.2.
        float s = right ? -1 : 1;
        T c = Add<T>(name, parent, false);
        c.CharacterListing = kind;
        // Both flags follow the side here. GameController.CreateCharacter sets them again for each
        // character it spawns.
        c.IsEnemy = right;
        c.IsRightHand = right;
        c.Rigidbody2D = Add<Rigidbody2D>(c.gameObject);
        // The body box is 0.8×1.6. The head sits 1.1 above with a 0.35 circle collider and its own
        // Rigidbody2D, which is listed as a child body.
        Add<BoxCollider2D>(c.gameObject).size = new Vector2(0.8f, 1.6f);
        c.head = Obj("Head", c.transform, 0, 1.1f);
        Add<CircleCollider2D>(c.head).radius = 0.35f;
        Add<SpriteRenderer>("HeadSprite", c.head.transform);
        c.childBody = new[] { Add<Rigidbody2D>(c.head) };
        c.plane = Obj("Plane", c.transform, 0, -0.9f);
        c.axisHand = Obj("AxisHand", c.transform, 0.2f * s, 0.4f);
        return c;
    }

    static ArcherCharacter Archer(string name, CharacterListing kind, bool right, Transform parent)
    {
        ArcherCharacter archer = Character<ArcherCharacter>(name, kind, right, parent);
        archer.arm = Obj("Arm", archer.axisHand.transform);
        archer.forceArm = Obj("ForceArm", archer.axisHand.transform);
        // The bow gets the same mirror factor as the character that holds it.
        archer.weapon = Bow("Bow", archer.axisHand.transform, archer, right ? -1 : 1);
        return archer;
    }

    static Bow Bow(string name, Transform parent, BaseCharacter character, float s)
    {
        Bow bow = Add<Bow>(name, parent);
        // For s = -1, the bow sits at x -0.5 and is rotated -15°, and its string points move to x
        // +0.1.
        bow.transform.localPosition = new Vector3(0.5f * s, 0);
        bow.transform.localEulerAngles = new Vector3(0, 0, 15 * s);
        bow.character = character;
        // PullPosX and ArrowPosX are not multiplied by s.
        bow.PullPosX = -0.6f;
        bow.ArrowPosX = 0.3f;
        bow.lineRenderer = Add<LineRenderer>(bow.gameObject);
        // The string has three points: top (0.6), middle (0) and bottom (-0.6).
        bow.lineRenderer.positions = new[] { new Vector3(-0.1f * s, 0.6f), new Vector3(-0.1f * s, 0), new Vector3(-0.1f * s, -0.6f) };
        Add<Rigidbody2D>(bow.gameObject);
        return bow;
    }

    static WormCharacter Worm(Transform parent)
    {
        // The worm is built on the left side only, so its mouth offset of 0.4 is not mirrored.
        WormCharacter worm = Character<WormCharacter>("Worm", CharacterListing.Worm, false, parent);
        worm.fireFrom = Obj("Mouth", worm.head.transform, 0.4f, 0);
        return worm;
    }

    static WizardCharacter Wizard(Transform parent)
    {
        // The wizard uses CharacterListing.Enemy and the right side. Its staff sits 0.6 further
        // left of the hand axis, which is already at x -0.2.
        WizardCharacter wizard = Character<WizardCharacter>("Wizard", CharacterListing.Enemy, true, parent);
        wizard.fireFrom = Obj("Staff", wizard.axisHand.transform, -0.6f, 0);
        return wizard;
    }
}
