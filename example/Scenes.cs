/*
 * Builds the game's scenes in code, standing in for scene files. Register hands Host one builder
 * per scene name, and each builder creates objects with Make, setting public script fields
 * directly and private ones by name through Host.SetField. Level1 is put together from public
 * pieces (Stage, Hud, WinPanel, Intro, waypoints, a spawner, enemy prefabs, a vehicle), so tests
 * can assemble other stages the same way. Objects that scripts look up by tag get the tag they
 * search for, and Program finds buttons by name, so button names must stay unique within a scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that the engine would load from its files: the plainest objects and field values that
/// the scripts read, art as blank objects. The parts are public so that tests build their stages
/// from the same pieces.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Map", Map);
        Host.AddScene("Level1", Level1);
    }

    /// <summary>
    /// x and y become the local position, relative to the parent when one is given, because they
    /// are set after parenting; a null parent leaves the object at the root.
    /// </summary>
    public static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    public static Text Label(string name, Transform parent = null)
    {
        return Make(name, 0, 0, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The tag defaults to Untagged; the HUD passes BTN for its own buttons.
    /// </summary>
    public static Button Button(string name, System.Action onClick, Transform parent = null, string tag = "Untagged")
    {
        Button button = Make(name, 0, 0, parent).AddComponent<Button>();
        button.tag = tag;
        button.onClick.AddListener(onClick);
        return button;
    }

    public static void MainMenu()
    {
        MySceneManager manager = Make("MySceneManager").AddComponent<MySceneManager>();
        manager.buttonLock = Make("ButtonLock", 0, 0, manager.transform);
        // btn_suodi is not public, so it is set by name and the string must match the field
        // exactly.
        Host.SetField(manager, "btn_suodi", Make("BtnSaudiLock", 0, 0, manager.transform));
        Button("Normal", manager.GoToMap);
        Button("Hard", manager.GoToMapHard);
        Button("Saudi", manager.GoToSoudi);
        OnOffPanel sound = Make("Sound").AddComponent<OnOffPanel>();
        sound.imgOn = Make("On", 0, 0, sound.transform).AddComponent<Image>();
        sound.imgOff = Make("Off", 0, 0, sound.transform).AddComponent<Image>();
        Button("SoundOnOff", sound.OnOffSound);
    }

    /// <summary>
    /// Three level nodes in a row, two units apart; only level 1 is open in a new game.
    /// </summary>
    public static void Map()
    {
        // Nodes land at x 2, 4 and 6; only n = 1 is unlocked, matching a new player's progress.
        for (int n = 1; n <= 3; n++)
        {
            GameObject node = Make("Level" + n, n * 2, 0);
            node.AddComponent<SpriteRenderer>();
            node.AddComponent<BoxCollider2D>();
            BaseLevelController level = node.AddComponent<BaseLevelController>();
            level.level = n.ToString();
            level.isLock = n > 1;
            level.lockImg = Make("Lock", 0, 0, node.transform);
            level.animator = node.AddComponent<Animator>();
            level.touchAnim = Make("Touch", 0, 0, node.transform);
            level.touchAnim.SetActive(false);
            level.delayShowtouchAnim = 0.5f;
        }
    }

    /// <summary>
    /// Two tanks and a helicopter on a straight road, and the player's tank beside it.
    /// </summary>
    public static void Level1()
    {
        // One flow string for the one spawner built below.
        Stage("1", "2", "1t2t3h");
        Hud();
        WinPanel();
        Intro();
        // Waypoints are built from the end backwards because each needs its next point to exist:
        // the chain runs A (-4) to B (4) to EndPoint (8), and EndPoint has no next point.
        RoadController end = Waypoint("EndPoint", 8, 0, null);
        end.tag = "EndPoint";
        RoadController start = Waypoint("A", -4, 0, Waypoint("B", 4, 0, end.gameObject).gameObject);
        // The spawner sits at x -8, four units before A, its first target.
        EnemyTankSpawner spawner = Spawner(-8, 0, start.gameObject);
        // At a power of 15 before upgrades, both enemies fall to the second hit: the tank goes 30,
        // 15, 0 and the helicopter 20, 5, -10.
        spawner.enemyTankPrefab = Enemy("EnemyTank", 30, 1);
        spawner.enemyHelicpoter1Prefab = Enemy("Helicopter", 20, 1.5f);
        // The tank sits at (0, 1), one unit off the road; its base range of 3 reaches road points
        // with |x| up to about 2.83, and it fires once per second before upgrades.
        Vehicle<TankController>(VehicleType.TANK1, 0, 1, 3, 15, 1);
    }

    /// <summary>
    /// The camera, the saved upgrades and the stage with one schedule a spawner.
    /// </summary>
    public static StageController Stage(string level, string nextLevel, params string[] flows)
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        // ReadExtraValues comes with every stage because GetTargets, TankController and getprice
        // find it with FindObjectOfType on each call.
        Make("ReadExtraValues").AddComponent<ReadExtraValues>();
        StageController stage = Make("Stage").AddComponent<StageController>();
        stage.lvlNumber = level;
        stage.lvlNextNumber = nextLevel;
        // StageController saves this reward only when none is saved yet for this level and
        // difficulty.
        stage.reward = 100;
        stage.budget = 300;
        stage.postfixlvlFlow = flows;
        return stage;
    }

    /// <summary>
    /// The pause and speed buttons, tagged BTN, and the pause panel.
    /// </summary>
    public static UI_StageHandler Hud()
    {
        UI_StageHandler hud = Make("Settings").AddComponent<UI_StageHandler>();
        hud.normal = Make("Normal", 0, 0, hud.transform);
        hud.fast = Make("Fast", 0, 0, hud.transform);
        hud.speed = Label("Speed", hud.transform);
        UIPnlPauseGame pause = Make("PnlPause").AddComponent<UIPnlPauseGame>();
        // The panel and the HUD hold references to each other: settings on the panel, pnlPause on
        // the HUD.
        pause.settings = hud.gameObject;
        hud.pnlPause = pause.gameObject;
        Button("Pause", hud.PauseGame, hud.transform, "BTN");
        Button("ChangeSpeed", hud.changeSpeed, hud.transform, "BTN");
        Button("Resume", pause.ResumeGame, pause.transform);
        Button("ReplayFromPause", pause.Replygame, pause.transform);
        // Named MainMenuFromPause so that Program's Click("MainMenu") finds only the result
        // panel's button.
        Button("MainMenuFromPause", pause.MainMenu, pause.transform);
        return hud;
    }

    public static WinGameOver WinPanel()
    {
        WinGameOver panel = Make("WinGameOver").AddComponent<WinGameOver>();
        GameObject win = Make("PnlWin", 0, 0, panel.transform);
        GameObject gameOver = Make("PnlGameOver", 0, 0, panel.transform);
        // Both result panels start inactive; Program keeps running frames until it finds an object
        // named PnlWin or PnlGameOver, then reads LblWinGameOver and TxtGoldCoin.
        win.SetActive(false);
        gameOver.SetActive(false);
        Host.SetField(panel, "pnlWin", win);
        Host.SetField(panel, "pnlGameOver", gameOver);
        Host.SetField(panel, "lbllWinGameOver", Label("LblWinGameOver", panel.transform));
        panel.txtGoldCoin = Label("TxtGoldCoin", win.transform);
        // Replay sits under the game-over panel and NextLevel under the win panel, so each is
        // active only with its result; MainMenu and Quit sit on the parent and are there in both
        // cases.
        panel.btnReply = Button("Replay", panel.Replay, gameOver.transform).gameObject;
        Button("NextLevel", panel.NextLevel, win.transform);
        Button("MainMenu", panel.MainMenu, panel.transform);
        Button("Quit", panel.QuitGame, panel.transform);
        return panel;
    }

    /// <summary>
    /// The intro screen with an icon for each enemy kind and its Start button.
    /// </summary>
    public static ShowEnemyBeginPlay Intro()
    {
        ShowEnemyBeginPlay intro = Make("Intro").AddComponent<ShowEnemyBeginPlay>();
        intro.aircraft = Make("IconAircraft", 0, 0, intro.transform).AddComponent<Image>();
        intro.helicopter = Make("IconHelicopter", 0, 0, intro.transform).AddComponent<Image>();
        intro.soldier = Make("IconSoldier", 0, 0, intro.transform).AddComponent<Image>();
        intro.tank = Make("IconTank", 0, 0, intro.transform).AddComponent<Image>();
        intro.bigTank = Make("IconBigTank", 0, 0, intro.transform).AddComponent<Image>();
        // whugTank, fighter and W_Tank are private fields, set by name.
        Host.SetField(intro, "whugTank", Make("IconWhugTank", 0, 0, intro.transform).AddComponent<Image>());
        Host.SetField(intro, "fighter", Make("IconFighter", 0, 0, intro.transform).AddComponent<Image>());
        Host.SetField(intro, "W_Tank", Make("IconWTank", 0, 0, intro.transform).AddComponent<Image>());
        Button("StartPlay", intro.StartPlay, intro.transform);
        return intro;
    }

    public static RoadController Waypoint(string name, float x, float y, GameObject next)
    {
        GameObject point = Make(name, x, y);
        // isTrigger makes the collider raise trigger events instead of blocking what enters it.
        point.AddComponent<BoxCollider2D>().isTrigger = true;
        RoadController road = point.AddComponent<RoadController>();
        road.nextPoint = next;
        // An empty branch list: every waypoint here has at most its single next point.
        road.arraynextPoint = new GameObject[0];
        return road;
    }

    public static EnemyTankSpawner Spawner(float x, float y, GameObject startPoint)
    {
        EnemyTankSpawner spawner = Make("Spawner", x, y).AddComponent<EnemyTankSpawner>();
        spawner.startPoint = startPoint;
        return spawner;
    }

    /// <summary>
    /// An enemy prefab with half a unit of collider and an explosion that lasts half a second.
    /// </summary>
    public static GameObject Enemy(string name, float health, float speed)
    {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        EnemyController enemy = prefab.AddComponent<EnemyController>();
        enemy.health = health;
        enemy.speed = speed;
        enemy.explosionPrefab = Host.Prefab("Explosion");
        Animator clip = enemy.explosionPrefab.AddComponent<Animator>();
        clip.clipLength = 0.5f;
        Host.SetField(enemy.explosionPrefab.AddComponent<ExplosionController>(), "anim", clip);
        return prefab;
    }

    public static T Vehicle<T>(VehicleType type, float x, float y, float range, float power, float fireRate) where T : TankController
    {
        // The object is named after the type, e.g. TANK1; GetTargets goes on the same object
        // because the tank reads its vehicle type from it for every upgrade lookup.
        GameObject vehicle = Make(type.ToString(), x, y);
        GetTargets targets = vehicle.AddComponent<GetTargets>();
        targets.vehicleType = type;
        targets.range = range;
        T tank = vehicle.AddComponent<T>();
        tank.power = power;
        tank.fireRate = fireRate;
        return tank;
    }
}
