/*
 * Drives stage scenes through the GameTest harness: each test builds a scene with Scenes helpers
 * inside Play, advances game time with Run, and checks spawns, targeting, shots and panels. Build
 * assembles the common stage of one schedule, one spawner and a win panel, and Alphas reads icon
 * opacity for the intro checks. PlayerPrefs upgrade levels are set before Play or before a query,
 * and the asserted numbers follow from them; for example, a level 5 speed upgrade turns a 1 s fire
 * rate into 0.8 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : GameTest
{
    // A stage with one schedule: its spawner at (-2, 0) sends the enemy (24 health, speed 1) to start.
    static void Build(string flow, GameObject start = null, GameObject enemy = null)
    {
        Scenes.Stage("1", "2", flow);
        Scenes.WinPanel();
        Scenes.Spawner(-2, 0, start ?? Scenes.Make("Goal", 20, 0)).enemyTankPrefab = enemy ?? Scenes.Enemy("EnemyTank", 24, 1);
    }

    /// <summary>
    /// Returns the alpha of each named Image in argument order, so an intro icon reads 1 when its
    /// kind appears in the schedules and 0.2 when it is dimmed.
    /// </summary>
    static float[] Alphas(params string[] icons)
    {
        return icons.Select(n => Find<Image>(n).color.a).ToArray();
    }

    [Fact]
    public void TheIntroFreezesTimeDimsAbsentKindsAndStartsAtSpeedTwo()
    {
        Play("Level1");
        // Three seconds pass and time stays frozen, so the intro holds the stage until StartPlay
        // is clicked.
        Run(3);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("EnemyTank(Clone)"));
        // Only the tank and helicopter icons are at full opacity for this level; the other three
        // are dimmed to 0.2.
        Assert.Equal(new[] { 1, 1, .2f, .2f, .2f }, Alphas("IconTank", "IconHelicopter", "IconSoldier", "IconBigTank", "IconAircraft"));
        Assert.False(Find<Button>("Pause").interactable);

        Click("StartPlay");
        Assert.Equal(2, Time.timeScale);
        Assert.True(Find<Button>("ChangeSpeed").interactable);
        Assert.False(Shown("Intro"));
        Run(0.6f);
        Assert.True(Shown("EnemyTank(Clone)"));
    }

    [Fact]
    public void TheIntroReadsEverySchedulesLettersCaseSensitivelyAndEitherBigTankLetter()
    {
        foreach (string[] flows in new[] { new[] { "1T", "1w" }, new[] { "1H" } })
        {
            // Stage receives both schedules here as an array, so letters in the second schedule
            // also light icons.
            Play(flows[0], () => { Scenes.Stage("1", "2", flows); Scenes.WinPanel(); Scenes.Intro(); });
            // In the case 1T, 1w, T lights BigTank and lowercase w lights WhugTank while WTank
            // stays at 0.2; in the case 1H, H alone lights BigTank, so the middle value drops to
            // 0.2.
            Assert.Equal(new[] { 1, flows.Length > 1 ? 1 : .2f, .2f }, Alphas("IconBigTank", "IconWhugTank", "IconWTank"));
        }
    }

    [Fact]
    public void AForkSendsEachEnemyDownOneOfItsBranches()
    {
        Vector3[] ends = { new Vector3(0, 3, 0), new Vector3(0, -3, 0) };
        Play("Fork", () =>
        {
            // The fork waypoint has no single next point; its two branches at (0, 3) and (0, -3)
            // are given through arraynextPoint.
            RoadController fork = Scenes.Waypoint("Fork", 0, 0, null);
            fork.arraynextPoint = ends.Select(e => Scenes.Make("Branch", e.x, e.y)).ToArray();
            // Twenty tanks on a zero-delay schedule all head to the fork.
            Build(string.Concat(Enumerable.Repeat("0t", 20)), fork.gameObject);
        });
        Run(4);
        Vector3[] points = Object.FindObjectsOfType<EnemyController>().Select(e => e.GetNextPoint()).ToArray();
        Assert.Equal(20, points.Length);
        Assert.All(points, p => Assert.Contains(p, ends));
        // Two distinct next points show that the twenty enemies were split over both branches
        // rather than all sent one way.
        Assert.Equal(2, points.Distinct().Count());
    }

    [Fact]
    public void ATankKillsEnemiesInRangeAndTheirChildrenThenTheStageIsWon()
    {
        PlayerPrefs.SetInt("TANK1POWER", 3);
        PlayerPrefs.SetInt("TANK1SPEED", 5);
        Play("Tank", () =>
        {
            // The path runs from the spawner at (-2, 0) to A at (1, 0), then to the tagged end
            // point at (20, 0).
            RoadController end = Scenes.Waypoint("EndPoint", 20, 0, null);
            end.tag = "EndPoint";
            GameObject mother = Scenes.Enemy("Mother", 24, 1);
            // The mother carries SpawnEnemyOnDestroy, set through private fields to release two
            // Child enemies when it dies.
            SpawnEnemyOnDestroy s = mother.AddComponent<SpawnEnemyOnDestroy>();
            Host.SetField(s, "enemeyPrefab", Scenes.Enemy("Child", 24, 1));
            Host.SetField(s, "enemyController", mother.GetComponent<EnemyController>());
            Host.SetField(s, "numSpawnEnemy", 2);
            Build("1t", Scenes.Waypoint("A", 1, 0, end.gameObject).gameObject, mother);
            // Range 2, power 20 (24 at level 3), a shot a second (0.8 s at level 5).
            Scenes.Vehicle<TankController>(VehicleType.TANK1, 1, 1, 2, 20, 1);
        });
        Run(1.1f);
        Vector3 last = Vector3.zero;
        // Samples the mother's position every 0.1 s until it is gone, so last holds where it was
        // at most 0.1 s of travel before the kill.
        for (; Shown("Mother(Clone)"); Run(0.1f))
        {
            last = Find<EnemyController>("Mother(Clone)").transform.position;
        }
        // It came within range (x >= -0.73) and one upgraded shot killed it.
        Assert.InRange(last.x, -0.83f, 0.1f);
        Assert.Equal(1.18f, Find<ExplosionController>().transform.localScale.x, 3);
        EnemyController[] children = Object.FindObjectsOfType<EnemyController>();
        Assert.Equal(2, children.Length);
        // The children inherit the mother's next waypoint, A at (1, 0), and appear within 0.8 of
        // where it died.
        Assert.All(children, c => Assert.Equal(new Vector3(1, 0, 0), c.GetNextPoint()));
        Assert.All(children, c => Assert.Equal("enemy_point_follow", c.tag));
        Assert.All(children, c => Assert.InRange(Vector3.Distance(c.transform.position, last), 0, 0.8f));

        // Each child has 24 health, so one 24-power shot kills each. At 0.8 s a shot, the second
        // child falls about 1.6 s after the mother, and only then does the win panel show.
        Run(1.5f);
        Assert.False(Shown("PnlWin"));
        Run(0.1f);
        Assert.True(Shown("PnlWin"));
    }

    [Fact]
    public void AMagneticTankStunsAnEnemyInRangeForTheUpgradedTime()
    {
        PlayerPrefs.SetInt("MAG1STUN", 3);
        PlayerPrefs.SetInt("MAG1SPEED", 5);
        Play("Mag", () =>
        {
            // Schedule 4t brings the tank out at about 4 s, just before the first wave at 4.8 s.
            Build("4t");
            GameObject m = Scenes.Make("Mag", 0, 2);
            GetTargets t = m.AddComponent<GetTargets>();
            t.vehicleType = VehicleType.MAG1;
            t.range = 3;
            MagneticTankController mag = m.AddComponent<MagneticTankController>();
            mag.gunPrefab = mag.head_gun = Scenes.Make("Gun", 0, 0, m.transform);
            mag.fireShootPrefab = Host.Prefab("Flash");
            mag.bulletPrefabs = Host.Prefab("Wave");
            // The wave's trigger is 2.4 long and reaches up from its pivot, so scaling the wave in
            // y sets how far it reaches.
            BoxCollider2D c = mag.bulletPrefabs.AddComponent<BoxCollider2D>();
            c.isTrigger = true;
            c.size = new Vector2(0.2f, 2.4f);
            c.offset = new Vector2(0, 1.2f);
            Animator clip = mag.bulletPrefabs.AddComponent<Animator>();
            clip.clipLength = 0.5f;
            Host.SetField(mag.bulletPrefabs.AddComponent<MagneticWaveController>(), "anim", clip);
            Host.SetField(mag, "audioSource", m.AddComponent<AudioSource>());
            // Shots every 4.8 s at level 5; a stun of 2.4 s at level 3.
            mag.fireRate = 6;
            mag.timeToStopMovment = 2;
        });
        Run(4.8f);
        Transform wave = Find<MagneticWaveController>().transform;
        Transform enemy = Find<EnemyController>().transform;
        Vector3 at = enemy.position;
        Vector3 aim = at - new Vector3(0, 2, 0);
        // The wave is stretched so its 2.4-unit reach ends at the enemy: scale y equals the
        // distance from the tank at (0, 2) divided by 2.4, and the wave is turned so its up axis
        // points at the enemy.
        Assert.Equal(aim.magnitude / 2.4f, wave.localScale.y, 3);
        Assert.Equal(aim.normalized.x, (wave.rotation * Vector3.up).x, 3);
        // Half a second after firing the wave is still shown, and by 0.7 s it has been removed.
        Run(0.5f);
        Assert.True(Shown("Wave(Clone)"));
        Run(0.2f);
        Assert.False(Shown("Wave(Clone)"));

        // Counting from the shot, after 0.5 + 0.2 + 1.6 = 2.3 s the enemy still stands; at 2.6 s,
        // past the 2.4 s stun, it moves on.
        Run(1.6f);
        Assert.Equal(at.x, enemy.position.x);
        Run(0.3f);
        Assert.True(enemy.position.x > at.x);
    }

    [Fact]
    public void PausesAndUnknownLettersSpawnNothingAndCountNothing()
    {
        // In schedule 1x1n1t, x and n spawn nothing, yet each 1 s delay still elapses, so the only
        // tank appears between 2.9 and 3.1 s.
        Play("Letters", () => Build("1x1n1t"));
        Run(2.9f);
        Assert.False(Shown("EnemyTank(Clone)"));
        Run(0.2f);
        // Killing that single tank wins the stage, so the stage expected one enemy, not three.
        Find<EnemyController>().Attack(24);
        Run(0.1f);
        Assert.True(Shown("PnlWin"));
    }

    [Fact]
    public void TargetsAreTheNearestEnemyWithinTheUpgradedRange()
    {
        GetTargets t = null;
        Play("Targets", () =>
        {
            // Schedule 9n spawns nothing, leaving only the four placed enemies.
            Build("9n");
            Scenes.Make("Mid", -1.8f, 0).AddComponent<EnemyController>();
            Scenes.Make("Near", 0, -1.5f).AddComponent<EnemyController>();
            Scenes.Make("Mid", 0, 1.9f).AddComponent<EnemyController>();
            Scenes.Make("Far", 4.3f, 0).AddComponent<EnemyController>();
            t = Scenes.Make("Gun").AddComponent<GetTargets>();
            t.range = 2;
        });
        // From the origin with range 2, Near at 1.5 beats Mid at 1.8 and 1.9, while Far at 4.3 is
        // out of range.
        Assert.Equal("Near", t.getTarget(Vector3.zero).name);
        // From (2, 0) the nearest enemy, Far, is 2.3 away, beyond range 2, so there is no target.
        Assert.Null(t.getTarget(new Vector3(2, 0, 0)));
        // The range level is read at query time and lifts the range past 2.3, so Far is picked;
        // Near is 2.5 away.
        PlayerPrefs.SetInt("TANK1RANGE", 3);
        Assert.Equal("Far", t.getTarget(new Vector3(2, 0, 0)).name);
    }

    [Fact]
    public void TheShopReadsBoostedValuesOnVehiclePrefabs()
    {
        foreach (string key in new[] { "TANK1POWER", "TANK1SPEED", "MAG1SPEED", "MAG1STUN" })
        {
            PlayerPrefs.SetInt(key, 5);
        }
        Play("Shop", () => Build("9n"));
        GameObject m = Host.Prefab("Mag"), v = Host.Prefab("Tank");
        // The vehicles are typed TANK3 and MAG3, yet the level 5 upgrades set on the TANK1 and
        // MAG1 keys apply to them.
        m.AddComponent<GetTargets>().vehicleType = VehicleType.MAG3;
        v.AddComponent<GetTargets>().vehicleType = VehicleType.TANK3;
        MagneticTankController mag = m.AddComponent<MagneticTankController>();
        mag.fireRate = 1;
        mag.timeToStopMovment = 2;
        TankController tank = v.AddComponent<TankController>();
        tank.power = 10;
        tank.fireRate = 2;
        // At level 5, power 10 becomes 14, fire rates 2 and 1 become 1.6 and 0.8, and stun 2
        // becomes 2.8; rounding to three places absorbs float error.
        Assert.Equal(new[] { 14, 1.6f, 0.8f, 2.8f }, new[] { tank.GetExtraPower(), tank.GetExtraFireRate(), mag.GetExtraFireRate(), mag.GetExtraStun() }.Select(x => (float)System.Math.Round(x, 3)));
    }
}
