/*
 * Drives mission levels frame by frame through Engine and checks the level clock, wave timelines,
 * spawners, traps, the ending and the start-up scenes. Most tests reach a running mission through
 * StartMission1 or Fight, write fields on live components directly, run a counted number of frames
 * with Engine.Run, then assert on which objects are active, where they are and what GameSettings
 * flags say. Timeline builds a separate level whose LandscapeTravel is switched off, so the test
 * alone moves its clock second by second. Until is used where the timing rests on random or
 * accumulated timers and an exact frame count cannot be known.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>LandscapeTravel, the wave timelines, spawners, traps, the ending and the start-up pieces.</summary>
public class LevelTests : Enemies
{
    /// <summary>
    /// Looked up on every use through GS, which searches for the object tagged "GM", so it always
    /// reads the level of the scene currently loaded.
    /// </summary>
    static LandscapeTravel Land => GS.Level1.GetComponent<LandscapeTravel>();

    [Fact]
    public void LevelClockRunsTheBriefingTrashAndBoss()
    {
        StartMission1();
        // A precision of 0 compares the rounded values, so any clock that rounds to -10 passes;
        // the briefing holds before the trash wave is switched on.
        Assert.Equal(-10, Land.seconds, 0);
        Assert.True(PH._noMoneySpent);
        Assert.Equal(Land.mission1Brief, GS.MissionText);
        Assert.False(Land.MobsTrash.gameObject.activeSelf);
        // Skip clears the briefing text within one frame.
        Click("Skip"); Engine.Run(1);
        Assert.Equal("", GS.MissionText);
        // 300 frames after Skip the clock sits between 4 and 5, the trash wave is on and the boss
        // is still off.
        Engine.Run(300);
        Assert.InRange(Land.seconds, 4, 5);
        Assert.True(Land.MobsTrash.gameObject.activeSelf);
        Assert.False(Land.BOSS.gameObject.activeSelf);
        // At difficulty 0 the same 300 frames move the clock 6 to 7 seconds, which pins the
        // clock's pace at that difficulty.
        GS.DifficultyLevel = 0; float s = Land.seconds; Engine.Run(300);
        Assert.InRange(Land.seconds - s, 6, 7);

        // Empty transforms fill the medium and hard boss-time trash slots, so the test can see
        // which one the difficulty switches on.
        var medium = new GameObject("Medium").transform; var hard = new GameObject("Hard").transform;
        Land.MobsTrashMediumAtBoss = medium; Land.MobsTrashHardAtBoss = hard;
        Land._freezeLandAtBoss = true; Land._secondPlaneRotation = true;
        var sky = GS.Level1.gameObject.AddComponent<rotateSkybox>();
        Engine.Run(1);
        // Before the boss, _secondPlaneRotation gives the skybox a y speed of -5.
        Assert.Equal(-5, sky.rotationspeed_y);
        // Setting the clock one second past spawnBossAtSeconds at difficulty 2 starts the boss
        // phase within two frames: trash off, boss on, exactly one enemy marked _boss1, hard trash
        // on, medium off, landscape stopped by _freezeLandAtBoss and the skybox turned to 8.
        GS.DifficultyLevel = 2; Land.seconds = Land.spawnBossAtSeconds + 1; Engine.Run(2);
        Assert.False(Land.MobsTrash.gameObject.activeSelf);
        Assert.True(Land.BOSS.gameObject.activeSelf);
        Assert.Single(Tagged("Enemy"), e => e.GetComponent<EnemyHealth>()._boss1);
        Assert.Equal((true, false), (hard.gameObject.activeSelf, medium.gameObject.activeSelf));
        Assert.Equal(0, Land.moveSpeed);
        Assert.Equal(8, sky.rotationspeed_y);

        // Zeroing the boss's CURhealth ends the mission: within 60 frames the debrief text shows
        // and the clock is reset to -10.
        Tagged("Enemy").Single(e => e.GetComponent<EnemyHealth>()._boss1).GetComponent<EnemyHealth>().CURhealth = 0;
        Engine.Run(60);
        Assert.Equal(Land.mission1DeBrief, GS.MissionText);
        Assert.Equal(-10, Land.seconds, 0);
    }

    [Fact]
    public void LandPiecesScrollAndAreRecycledInTurnAndObstacleLevelsSpeedUp()
    {
        StartMission1();
        Click("Skip"); Engine.Run(1);
        // Pieces move toward negative x, here 5 units in 60 frames, checked to one decimal.
        float x = Land.Land2.position.x;
        Engine.Run(60);
        Assert.Equal(x - 5, Land.Land2.position.x, 1);
        // The wait ends when Land1 jumps past x 50, which the next assert shows is its move to
        // LandSpawnPoint; Land2 follows in turn.
        Until(() => Land.Land1.position.x > 50);
        Assert.Equal(Land.LandSpawnPoint.position, Land.Land1.position);
        Until(() => Land.Land2.position.x > 50);
        Assert.Equal(Land.LandSpawnPoint.position, Land.Land2.position);

        // With _ObstacleLevel the speed steps up with the clock: 10 and a switchPlane of 2.86 at
        // 20 seconds, 15 at 40, back to 5 once past boss time at difficulty 0, and 2 with a
        // switchPlane of 15 once _speedBackGround is set.
        Land._ObstacleLevel = true;
        Land.seconds = 20; Engine.Run(1);
        Assert.Equal((10f, 2.86f), (Land.moveSpeed, Land.switchPlane));
        Land.seconds = 40; Engine.Run(1);
        Assert.Equal(15f, Land.moveSpeed);
        GS.DifficultyLevel = 0; Land.seconds = Land.spawnBossAtSeconds + 1; Engine.Run(1);
        Assert.Equal(5f, Land.moveSpeed);
        Land._speedBackGround = true; Engine.Run(1);
        Assert.Equal((2f, 15f), (Land.moveSpeed, Land.switchPlane));
    }

    /// <summary>A timeline on a level whose clock the test sets: its LandscapeTravel is switched off.</summary>
    static System.Func<float, string[]> Timeline<T>(string unused = null) where T : MonoBehaviour, new()
    {
        // Captured by the returned function, which writes its seconds directly.
        LandscapeTravel clock = null;
        Engine.Build(() =>
        {
            var level = new GameObject("Timeline");
            clock = level.AddComponent<LandscapeTravel>();
            // Disabled so its own update never advances seconds; a boss time of 150 makes 151 the
            // point where every wave should be gone.
            clock.enabled = false; clock.spawnBossAtSeconds = 150;
            var waves = level.AddComponent<T>();
            // Each public Transform field of T gets an empty object named after the field, so the
            // active state of those objects shows which waves T switches on.
            foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Transform)))
                f.SetValue(waves, new GameObject(f.Name).transform);
        });
        // The field named by unused is left out of the reported names, as HeavyDna is for level 5.
        var names = typeof(T).GetFields().Where(f => f.FieldType == typeof(Transform) && f.Name != unused).Select(f => f.Name).ToArray();
        // Starting at -1 makes the first call begin stepping at second 0.
        float last = -1;
        return seconds =>
        {
            // Steps each whole second from last + 1 up to, not including, the target, one frame
            // each, so waves keyed to passed seconds still see them; for example, after a call
            // with 4.5, a call with 5 steps nothing, and a later call with 20 steps 6 through 19.
            for (float v = last + 1; v >= 0 && v < seconds; v++) { clock.seconds = v; Engine.Run(1); }
            clock.seconds = last = seconds; Engine.Run(1);
            // Returns the active objects with the field names, sorted, so the asserts compare
            // exact sets.
            return Engine.objects.Where(g => names.Contains(g.name) && g.activeSelf).Select(g => g.name).OrderBy(n => n).ToArray();
        };
    }

    [Fact]
    public void WaveTimelinesSwitchAtTheirExactSeconds()
    {
        StartMission1();
        // Calls only move forward in time, since stepping between calls starts from the helper's
        // last value.
        var lvl2 = Timeline<LVL2spawningSystem>();
        Assert.Empty(lvl2(-1));
        // Second 0 opens with two waves, 4.5 still shows them, and 5 swaps the Medusa wave; past
        // 150 every wave is off.
        Assert.Equal(new[] { "Iceberg", "MedusaHalfCircle" }, lvl2(0));
        Assert.Equal(new[] { "Iceberg", "MedusaHalfCircle" }, lvl2(4.5f));
        Assert.Equal(new[] { "Iceberg", "MedusaRandom" }, lvl2(5));
        lvl2(20);
        Assert.Equal(new[] { "Iceberg", "MedusaMultiUp" }, lvl2(35));
        Assert.Empty(lvl2(151));
        var lvl4 = Timeline<LVL4spawningSystem>();
        Assert.Empty(lvl4(-1));
        Assert.Equal(new[] { "Buildings", "FighterBirdOfPray" }, lvl4(0));
        Assert.Equal(new[] { "Buildings" }, lvl4(12));
        Assert.Equal(new[] { "Buildings", "chopperHeavyCircle" }, lvl4(30));
        Assert.Empty(lvl4(151));
        // HeavyDna is excluded from the reported names for this level.
        var lvl5 = Timeline<LVL5spawningSystem>("HeavyDna");
        Assert.Empty(lvl5(-1));
        Assert.Equal(new[] { "Antenas", "lightDna" }, lvl5(0));
        Assert.Equal(new[] { "Antenas", "LightDnaBigCW" }, lvl5(5));
        Assert.Equal(new[] { "Antenas", "HeavyCircle" }, lvl5(24));
        Assert.Empty(lvl5(151));
    }

    [Fact]
    public void SpawnersSpawnOnTheirTimersAndWaves()
    {
        // Fight leaves the trash spawner out, so only the spawners built below add objects.
        Fight();
        var ship = Blank("Ship"); var rock = Blank("Rock");
        SpawnShips random = null, multi = null, single = null; SpawningSettings field = null; BattleshipSpawningSystem battleship = null;
        Engine.Build(() =>
        {
            // Every spawn point sits at height 5 and differs only in x, so a ship's x tells which
            // point it came from.
            Transform Point(float x) { var t = new GameObject("Point").transform; t.position = new Vector3(x, 5, 0); return t; }
            random = new GameObject("Random").AddComponent<SpawnShips>();
            random.Ships = new[] { ship }; random.SpawnPoints = new[] { Point(10), Point(12) };
            // The random spawner fires every second, at most three times, over two points.
            random._spawnTimerInBetween = 1; random.MAXSpawns = 3; random._randomSpawn = true;
            multi = new GameObject("Multi").AddComponent<SpawnShips>();
            multi.Ships = new[] { ship }; multi._MultiSpawn = true;
            (multi.SpawnPoint, multi.SpawnPoint2, multi.SpawnPoint3) = (Point(1), Point(2), Point(3));
            (multi.SpawnPoint4, multi.SpawnPoint5, multi.SpawnPoint6, multi.SpawnPoint7, multi.SpawnPoint8, multi.SpawnPoint9) = (Point(4), Point(5), Point(6), Point(7), Point(8), Point(9));
            // Long timers leave these spawners to the sequence checked below rather than to
            // repeated timed spawns.
            multi._spawnTimerInBetween = 1000;
            single = new GameObject("Single").AddComponent<SpawnShips>();
            single.Ships = new[] { ship }; single._singleSpawn = true; single.SpawnPoint = Point(20); single.SpawnPoints = new[] { Point(21) };
            single._spawnTimerInBetween = 1000;
            field = new GameObject("Field").AddComponent<SpawningSettings>();
            field.Asteroids = new[] { rock }; field.SpawnPoints = new[] { Point(30) };
            field.SpawnTimerTrash = 2; field._SpawnTimerTrashMAX = 1; field.spawnSpeed = 0.5f; field.AutoDestroyTimer = 3;
            battleship = new GameObject("Battleship").AddComponent<BattleshipSpawningSystem>();
            battleship.transform.parent = new GameObject("Dock").transform;
            battleship.Spawning1 = new GameObject("Spawning1").transform; battleship.Spawning1.gameObject.SetActive(false);
            battleship.EnableDisableTimer = 1; battleship._enableRespawning = true; battleship._moveleft = true;
        });
        // Counts active ships within 0.1 of x: the clamp returns the difference unchanged only
        // when it already lies in [-0.1, 0.1].
        int Ships(float x) => Engine.objects.Count(g => g.name == "Ship" && g.activeInHierarchy && Mathf.Clamp(g.transform.position.x - x, -0.1f, 0.1f) == g.transform.position.x - x);
        // Right after building, the multi spawner has used point 1 and the single spawner point
        // 20, not its SpawnPoints entry at 21.
        Assert.Equal((1, 0, 1), (Ships(1), Ships(2), Ships(20)));
        Engine.Run(35);
        // The multi spawner works through its points over frames: 2 and 3 are filled after 35
        // frames, 5 still empty, then 5 through 9 after 30 more.
        Assert.Equal((1, 1, 0), (Ships(2), Ships(3), Ships(5)));
        Engine.Run(30);
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { 5, 6, 7, 8, 9 }.Select(x => Ships(x)));
        // The random spawner's interval has been reset to a value between 0.4 and 1.
        Assert.InRange(random._spawnTimerInBetween, 0.4f, 1f);
        Engine.Run(60 * 5);
        // After five seconds of frames the random spawner has stopped at its MAXSpawns of 3,
        // spread over its two points.
        Assert.Equal(3, Ships(10) + Ships(12));
        // Waiting through one full hide and show first lines the timing up with a fresh toggle;
        // each phase then lasts about EnableDisableTimer, 1 second.
        Until(() => !battleship.Spawning1.gameObject.activeSelf);
        Until(() => battleship.Spawning1.gameObject.activeSelf);
        float shown = Time.time;
        Until(() => !battleship.Spawning1.gameObject.activeSelf);
        Assert.InRange(Time.time - shown, 0.95f, 1.1f);
        float hidden = Time.time;
        Until(() => battleship.Spawning1.gameObject.activeSelf);
        Assert.InRange(Time.time - hidden, 0.95f, 1.1f);
        // The asteroid field has spawned two to four rocks by this point.
        Assert.InRange(Count("Rock"), 2, 4);
        float x0 = battleship.transform.position.x;
        // The first frame the battleship's x grows, it is back at its Dock parent's x within one
        // decimal.
        Until(() => battleship.transform.position.x > x0);
        Assert.Equal(battleship.transform.parent.position.x, battleship.transform.position.x, 1);
    }

    [Fact]
    public void TrapsFallInTheirFirstSecondVentsSpinAndTrapsGoAfterTheirTimer()
    {
        Fight();
        // Each trap is a child of a parent placed at (x, y), with fallingSpeed 3, destroyTimer 3
        // and any extra flags set by the caller.
        Traps Trap(float x, float y, System.Action<Traps> flags)
        {
            Traps t = null;
            Engine.Build(() =>
            {
                var parent = new GameObject("TrapParent");
                parent.transform.position = new Vector3(x, y, 0);
                var child = new GameObject("Trap");
                child.transform.parent = parent.transform;
                t = child.AddComponent<Traps>(); t.fallingSpeed = 3; t.destroyTimer = 3;
                flags(t);
            });
            return t;
        }
        GS._Stage = 2; Engine.Run(1);
        var faller = Trap(20, 6, t => { });
        // Placed at the player's x with _fallingTrap, this trap is already lower after two frames;
        // the plain trap is only checked 60 frames later.
        var watcher = Trap(PC.Instance.transform.position.x, 6, t => t._fallingTrap = true);
        var vent = Trap(20, -6, t => { t._vent = true; t._ObstacleIncreaseSpeed = true; });
        Engine.Run(1);
        // The vent's parent is kept so the final assert can see it was destroyed.
        var ventParent = vent.transform.parent;
        Engine.Run(1);
        Assert.True(watcher.transform.parent.position.y < 6);
        Engine.Run(60);
        Assert.True(faller.transform.parent.position.y < 6);
        // The vent keeps turning about z from frame to frame.
        var spin = vent.transform.rotation.eulerAngles.z; Engine.Run(10);
        Assert.NotEqual(spin, vent.transform.rotation.eulerAngles.z);
        Engine.Run(120);
        // Destroyed objects compare equal to null through UnityEngine.Object's ==, so this checks
        // both the plain trap and the vent's parent are gone.
        Assert.True(faller == null && ventParent == null);
    }

    [Fact]
    public void TheBlackHoleOfTheEyeLeadsThroughTheEndingBackToTheTitle()
    {
        StartMission("The Eye", 5);
        Click("Skip"); Engine.Run(1);
        SS.moveSpeed = 3; SS.shieldLevel = 5;
        // The black hole prefab is taken from the level-5 boss's first ship and dropped on the
        // player; within two frames the stage becomes 6, the ending.
        Object.Instantiate(GS.Level5.GetComponent<LandscapeTravel>().BOSS.GetComponent<SpawnShips>().Ships[0].GetChild(0).GetComponent<EnemyHealth>().BlackHole,
            PC.Instance.transform.position, Quaternion.identity);
        Engine.Run(2);
        Assert.Equal(6, GS._Stage);
        Engine.Run(1);
        // The ending freezes play, drops the briefing and hides the ship, its bars and the HUD.
        Assert.True(GS._freezeForCutscene);
        Assert.False(Shows(GS.Level5.GetComponent<LandscapeTravel>().mission5Brief));
        Assert.False(GS.Ship.gameObject.activeSelf || GS.ShipHudBars.gameObject.activeSelf || GS.ObjectHUD.gameObject.activeSelf || GS._showHUD);
        var ending = GS.Ending.GetComponent<EndingBlackHole>();
        Assert.True(ending.gameObject.activeSelf);
        // Only the first two movement pieces are shown at the start of the ending.
        Assert.Equal(new[] { true, true, false, false }, new[] { ending.move2, ending.move3, ending.move4, ending.move5 }.Select(t => t.gameObject.activeSelf));
        float scale = ending.transform.localScale.x;
        // Five seconds in, the title music plays, Skip is offered and one debris object exists;
        // after fifteen more, move3 falls with its collider on and shield5's collider is on.
        Engine.Run(60 * 5);
        Assert.Equal(GS.TitleMusic, GS.GetComponent<AudioSource>().clip);
        Assert.NotNull(Find("Skip"));
        Assert.Equal(1, Count("EndingShipDebris"));
        Assert.True(ending.shield5.GetComponent<Rigidbody>().useGravity == false);
        Engine.Run(60 * 15);
        Assert.True(ending.move3.GetComponent<Rigidbody>().useGravity && ending.move3.GetComponent<BoxCollider>().enabled);
        Assert.True(ending.shield5.GetComponent<SphereCollider>().enabled);
        Assert.True(Shows("Soldier? come in 63!"));
        Engine.Run(60 * 31);
        Assert.True(Shows("Developed by : Cylelin"));
        Engine.Run(60 * 10);
        // When the ending finishes it hides itself and resets the stage to 0 and the cutscene
        // freeze; two frames later the title is up.
        Assert.False(ending.gameObject.activeSelf);
        Assert.Equal((0, false), (GS._Stage, GS._freezeForCutscene));
        Engine.Run(2);
        Assert.True(GS._title);
    }

    [Fact]
    public void EndingSkipReturnsToTheTitleAndTheEndingPlaysAgain()
    {
        StartMission1();
        // Setting the stage to 6 directly starts the ending, so the second run shows it can start
        // again after a skip.
        GS._Stage = 6; Engine.Run(60 * 5);
        Click("Skip"); Engine.Run(2);
        // Skip resets the stage to 0 and clears the cutscene freeze and _createdBy.
        Assert.Equal((0, false, false), (GS._Stage, GS._freezeForCutscene, GS._createdBy));
        GS._Stage = 6; Engine.Run(60 * 5);
        Assert.NotNull(Find("Skip"));
    }

    [Fact]
    public void PreloaderShowsTheLogoThenLoadsTheGame()
    {
        Scenes.Register();
        // Scene0 shows the logo texture for a time before the scene with GM loads, which also
        // removes the preloader.
        Engine.LoadScene("Scene0");
        Engine.Run(60);
        Assert.Contains(Engine.Drawn, d => d.kind == "Texture" && d.text == "Logo");
        Assert.Null(GameObject.Find("GM"));
        Engine.Run(150);
        Assert.NotNull(GameObject.Find("GM"));
        Assert.Null(GameObject.Find("Preloader"));
    }

    [Fact]
    public void TitleAsteroidsComeEverySecondOrTwoAndEndingShipsAppearOnEnable()
    {
        Title();
        // Gravity is off on the rock, so the drag set by the spawner is what the asserts read.
        var rock = Blank("TitleRock"); rock.gameObject.AddComponent<Rigidbody>().useGravity = false;
        InstantiateShip placer = null;
        var marker = new GameObject("Marker").transform; marker.position = new Vector3(3, 2, 1);
        Engine.Build(() =>
        {
            var t = new GameObject("TitleAsteroids").AddComponent<TitleAsteroid>();
            t.asteroidTitle = new[] { rock }; t.SpawnPoints = new[] { new GameObject("P1").transform, new GameObject("P2").transform };
            placer = new GameObject("Placer").AddComponent<InstantiateShip>();
            placer.EndingShip = Blank("EndingShip"); placer.InstantiateShipPOS = marker;
        });
        // Ten seconds of frames give five to eleven rocks, each scaled 0.1 to 0.4 with drag 3 to
        // 5.
        Engine.Run(60 * 10);
        var rocks = Engine.objects.Where(g => g.name == "TitleRock" && g.activeInHierarchy).ToList();
        Assert.InRange(rocks.Count, 5, 11);
        Assert.All(rocks, r => Assert.InRange(r.transform.localScale.x, 0.1f, 0.4f));
        Assert.All(rocks, r => Assert.InRange(r.GetComponent<Rigidbody>().drag, 3f, 5f));
        // The ending ship appears at the marker's position once the placer is enabled.
        Assert.Equal(marker.position, Engine.objects.Single(g => g.name == "EndingShip" && g.activeInHierarchy).transform.position);
        // Turning the placer off and on places a second ship, so placing happens on each enable.
        placer.gameObject.SetActive(false); placer.gameObject.SetActive(true);
        Assert.Equal(2, Count("EndingShip"));
    }
}
