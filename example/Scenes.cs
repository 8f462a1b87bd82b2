/*
 * Builds the objects of the MainMenu and Gameplay scenes and fills the scripts' fields with them,
 * so Program can drive the game without a scene file. Build is set as Engine.BuildScene in
 * Program.Start and picks a builder by scene name; any other name builds nothing. Every object
 * goes through Make, Add or Row and gets a name that Program.Find looks up, a parent and an active
 * state. Screens that open later start inactive, and the Canvas's active direct children are what
 * Program.Show lists as the open screens.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's part: builds the objects the MainMenu and Gameplay scenes hold, wired
/// as their inspector fields would be. Art is a blank placeholder: objects with names only.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "MainMenu")
            MainMenu();
        else if (scene == "Gameplay")
            Gameplay();
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Makes count children whose names end in 0, 1, 2 and so on, such as Character0 to Character2
    /// for a count of 3; the number in each name matches its index in the returned array, which the
    /// scripts use as the character, tick or map number.
    /// </summary>
    static GameObject[] Row(string name, Transform parent, int count)
    {
        GameObject[] row = new GameObject[count];
        for (int i = 0; i < count; i++)
            row[i] = Make(name + i, parent);
        return row;
    }

    static void MainMenu()
    {
        Add<AdsManager>("AdsManager", null);
        Add<XpLevelHandler>("XpLevelHandler", null);

        // MainMenuHandler sits on the Canvas object itself, so a typed line such as "Canvas
        // <method>" reaches its public methods, since Tap looks only at components on the named
        // object.
        MainMenuHandler menu = Add<MainMenuHandler>("Canvas", null);
        Transform canvas = menu.transform;
        menu.header = Make("Header", canvas);
        menu.coinsText = Add<Text>("Coins", menu.header.transform);
        menu.levelText = Add<Text>("Level", menu.header.transform);
        menu.xpFillBar = Add<Image>("XpBar", menu.header.transform);
        menu.userName = Add<Text>("UserName", menu.header.transform);
        menu.showcase = Make("Showcase", canvas);

        menu.mainMenu = Make("MainMenu", canvas);
        menu.mainMenu.AddComponent<MainMenu>();
        menu.removeAdsButton = Make("RemoveAdsButton", menu.mainMenu.transform);
        menu.unlockAllButton = Make("UnlockAllButton", menu.mainMenu.transform);

        CharacterSelection characters = Add<CharacterSelection>("CharacterSelection", canvas, false);
        characters.characters = Row("Character", characters.transform, 3);
        // Prices line up with the Row indices: Character0 costs 0, so a click buys it with any
        // coin count, while Character2 needs 500; with 300 coins a click on index 2 only shows the
        // model and leaves playerIndex as it was.
        characters.prices = new[] { 0, 200, 500 };
        menu.characterSelection = characters.gameObject;

        MapSelection maps = Add<MapSelection>("MapSelection", canvas, false);
        maps.ticks = Row("Tick", maps.transform, 3);
        menu.mapSelection = maps.gameObject;

        menu.settings = Make("Settings", canvas, false);
        // The sprites carry only names; Program.Show prints an Image's sprite name when it has
        // one, so the button shows as Sound=SoundOn at start.
        menu.soundsOn = new Sprite { name = "SoundOn" };
        menu.soundsOff = new Sprite { name = "SoundOff" };
        menu.soundsButton = Add<Image>("Sound", menu.settings.transform);
        menu.soundsButton.sprite = menu.soundsOn;

        menu.store = Add<StoreManager>("Store", canvas, false).gameObject;
        menu.exitScreen = Make("Exit", canvas, false);
        menu.loading = Add<Loading>("Loading", canvas, false).gameObject;

        menu.userNamePopup = Make("NamePopup", canvas, false);
        // NameField carries both the InputField and PlayerNameInputField, which a typed "type"
        // line fills and then calls SetPlayerName on.
        Add<InputField>("NameField", menu.userNamePopup.transform).gameObject.AddComponent<PlayerNameInputField>();

        DailyBonusUiController bonus = Add<DailyBonusUiController>("DailyBonus", canvas, false);
        // One reward per gift day 0..6 from CurrentGiftStatus, so day 3 pays 200 coins.
        bonus.rewards = new[] { 50, 100, 150, 200, 250, 300, 500 };
        bonus.rewardText = Add<Text>("Reward", bonus.transform);
        bonus.collectButton = Make("Collect", bonus.transform, false);
        menu.dailyBonus = bonus.gameObject;

        bonus.checkDailyBonus = Add<CheckDailyBonuns>("DailyBonusCheck", null);
        bonus.checkDailyBonus.DailyBonus = bonus.gameObject;
    }

    static void Gameplay()
    {
        // Tagged so that Camera.main, which looks for an active object tagged MainCamera, finds
        // this camera.
        Add<Camera>("MainCamera", null).tag = "MainCamera";

        GameController game = Add<GameController>("GameController", null);
        game.poolingManager = Add<PoolingManager>("PoolingManager", null);
        game.maps = Row("Map", null, 3);
        game.playerPositions = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            game.playerPositions[i] = Make("Position" + i, null).transform;
            // Four corners 20 from the centre: Position0 at (20,0,20), Position1 at (20,0,-20),
            // Position2 at (-20,0,20) and Position3 at (-20,0,-20).
            game.playerPositions[i].position = new Vector3(i < 2 ? 20 : -20, 0, i % 2 == 0 ? 20 : -20);
        }

        UIManager ui = Add<UIManager>("Canvas", null);
        Transform canvas = ui.transform;
        ui.gameObject.AddComponent<AudioSource>();
        ui.gameComplete = Add<GameComplete>("Results", canvas, false);
        ui.gameComplete.killsText = Add<Text>("ResultKills", ui.gameComplete.transform);
        ui.gameComplete.assistsText = Add<Text>("ResultAssists", ui.gameComplete.transform);
        ui.gameComplete.rankText = Add<Text>("ResultRank", ui.gameComplete.transform);
        ui.rankings = Make("Rankings", canvas, false);
        // Four rows, Row1 to Row4, one for each ball built below; FillRankings fills only as many
        // rows as there are balls.
        for (int i = 1; i <= 4; i++)
        {
            Ranking row = Add<Ranking>("Row" + i, ui.rankings.transform);
            row.rank = Add<Text>("Rank" + i, row.transform);
            row.nam = Add<Text>("Name" + i, row.transform);
            row.kills = Add<Text>("Kills" + i, row.transform);
        }
        ui.pauseMenu = Make("Pause", canvas, false);
        ui.loading = Add<Loading>("Loading", canvas, false).gameObject;
        ui.countdown = Make("Countdown", canvas, false);
        ui.gameStartCountdown = Add<Text>("CountdownText", ui.countdown.transform);
        ui.killInfoParent = Make("KillFeed", canvas).transform;
        KillInfo killInfo = Add<KillInfo>("KillInfo", null);
        killInfo.infoText = Add<Text>("KillText", killInfo.transform);
        ui.killInforPrefab = Engine.Prefab(killInfo.gameObject);
        ui.pickupPopup = Make("PickupPopup", canvas, false);
        ui.popupHealthText = Add<Text>("PopupHealth", ui.pickupPopup.transform);
        ui.popupSizeText = Add<Text>("PopupSize", ui.pickupPopup.transform);
        ui.sizeBar = Add<Image>("SizeBar", canvas);
        ui.killsText = Add<Text>("Kills", canvas);
        ui.sizeValText = Add<Text>("Size", canvas);
        game.uiManager = ui;

        PickupsController pickups = Add<PickupsController>("Pickups", null);
        // A pickup is a plain root object whose PickupItem child carries the handler, the trigger
        // collider and the spinning Rotate.
        GameObject pickup = Engine.Prefab(new GameObject("Pickup"));
        PickupHandler item = Add<PickupHandler>("PickupItem", pickup.transform);
        item.pickup = new PickupAttributes { healthBoost = 50, sizeBoost = 10 };
        item.pickupClip = new AudioClip { name = "Pickup" };
        item.gameObject.AddComponent<Collider>().isTrigger = true;
        item.gameObject.AddComponent<Rotate>().rotationSpeed = 2;
        pickups.pickupPrefabs = new[] { pickup };
        pickups.pickupSpawnPoints = new SpawnPoint[4];
        for (int i = 0; i < 4; i++)
        {
            pickups.pickupSpawnPoints[i] = new SpawnPoint { point = Make("Spawn" + i, pickups.transform).transform };
            pickups.pickupSpawnPoints[i].point.position = new Vector3(i < 2 ? 5 : -5, 0, i % 2 == 0 ? 5 : -5);
        }

        GameObject player = Ball("Player", "Player", new Vector3(0, 0, 0), true);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.rotationSpeed = 10;
        movement.groundDistance = 1;
        game.player = player;
        game.characters = Row("Character", player.transform, 3);

        string[] names = { "Bolt", "Rex", "Zed" };
        Vector3[] places = { new Vector3(10, 0, 0), new Vector3(0, 0, 10), new Vector3(-10, 0, 0) };
        for (int i = 0; i < names.Length; i++)
            Ball(names[i], "Enemy", places[i], false).AddComponent<BallAI>();
    }

    /// <summary>
    /// A ball, with its trigger range (TargetDetection) and health bar as children.
    /// </summary>
    static GameObject Ball(string name, string tag, Vector3 position, bool isPlayer)
    {
        // The name is reused for the health bar, the range child and the stats name that the kill
        // feed and rankings print.
        GameObject ball = new GameObject(name) { tag = tag };
        ball.transform.position = position;
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        // Program.Show finds balls by AttributesHandler and reads Health and Rigidbody from the
        // same object, so all three stay on the ball itself, not on a child.
        AttributesHandler attributes = ball.AddComponent<AttributesHandler>();
        attributes.size = new SizeAttributes();
        attributes.isPlayer = isPlayer;
        ball.AddComponent<Health>().healthBar = Add<Image>(name + "Health", ball.transform);
        PlayerStatsHandler stats = ball.AddComponent<PlayerStatsHandler>();
        stats.playerName = name;
        stats.isPlayer = isPlayer;
        Collider range = Add<Collider>(name + "Range", ball.transform);
        range.isTrigger = true;
        range.gameObject.AddComponent<TargetDetection>();
        // The caller adds PlayerMovement or BallAI; Health's hit and death code uses
        // PlayerMovement when present and otherwise BallAI, so every ball needs one of the two.
        return ball;
    }
}
