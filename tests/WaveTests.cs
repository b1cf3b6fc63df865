/*
 * Plays a stage built from a three-step schedule and checks when each enemy appears, that killing
 * only some of the expected enemies leaves the stage running, and that an enemy reaching the end
 * point ends it in game over.
 */
using UnityEngine;
using Xunit;

public class WaveTests : GameTest
{
    [Fact]
    public void SpawnerFollowsItsScheduleAndAnEnemyAtTheEndPointEndsTheStage()
    {
        Play("Waves", () =>
        {
            Scenes.Stage("1", "2", "1t1n2h");
            Scenes.WinPanel();
            RoadController end = Scenes.Waypoint("EndPoint", 3, 0, null);
            end.tag = "EndPoint";
            // The path runs from the spawner at (-3, 0) to Start at the origin, then to the tagged
            // end point at (3, 0).
            EnemyTankSpawner spawner = Scenes.Spawner(-3, 0, Scenes.Waypoint("Start", 0, 0, end.gameObject).gameObject);
            spawner.enemyTankPrefab = Scenes.Enemy("EnemyTank", 30, 1);
            spawner.enemyHelicpoter1Prefab = Scenes.Enemy("Helicopter", 20, 0.1f);
        });

        // In schedule 1t1n2h, the tank comes at 1 s, n adds a 1 s pause, and the helicopter
        // follows 2 s later, at 4 s.
        Run(0.9f);
        Assert.Empty(Object.FindObjectsOfType<EnemyController>());
        Run(0.2f);
        Assert.True(Shown("EnemyTank(Clone)"));
        Run(2.8f);
        Assert.False(Shown("Helicopter(Clone)"));
        Run(0.2f);
        EnemyController helicopter = Find<EnemyController>("Helicopter(Clone)");
        Assert.Equal("enemy_point_follow", helicopter.tag);

        // One of the two expected enemies dead: the stage goes on.
        helicopter.Attack(20);
        Run(0.1f);
        Assert.False(Shown("PnlWin"));

        // The living tank reaches the end point, so game over shows instead of the win panel.
        Run(2.5f);
        Assert.True(Shown("PnlGameOver"));
        Assert.False(Shown("PnlWin"));
    }
}
