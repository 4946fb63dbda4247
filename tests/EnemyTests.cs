/*
 * Checks enemy health, rewards, movement, shooting, bullets, asteroids, fish and bosses against
 * the fight scene from the Enemies base class. Each test calls Fight, makes enemies through
 * Fighter, Enemy or the local Mover, Shooter, Shot and Boss helpers, steps the engine, and counts
 * what was spawned by name. Prefabs are built inside Engine.Build and then instantiated, so
 * components captured there belong to the prefab and tests fetch the copy's again. Boss kills
 * write PlayerPrefs and flags on GS that later kills in the same test depend on, so their order
 * matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>EnemyHealth, EnemyAImovement, EnemyAIMulti, BulletEnemy, AsteroidAI, RoidFish, the boss AIs and boss parts.</summary>
public class EnemyTests : Enemies
{
    [Fact]
    public void HealthScalesByDifficultyShieldGoesFirstAndBarsFollow()
    {
        Fight();
        // Each fighter is made at a new difficulty and stepped once; levels 0, 1 and 2 give 70,
        // 100 and 150 health.
        GS.DifficultyLevel = 0; var recruit = Fighter(8, 4); Engine.Run(1);
        GS.DifficultyLevel = 1; var veteran = Fighter(8, 2.5f); Engine.Run(1);
        GS.DifficultyLevel = 2; var elite = Fighter(8, -4); Engine.Run(1);
        Assert.Equal(new[] { 70f, 100f, 150f }, new[] { recruit, veteran, elite }.Select(e => e.CURhealth));
        // Losing 20 shield shows the shield object for under eleven steps and leaves the bar at 30
        // of 50, a scale of 0.6.
        veteran.AddjustCurrentShield(-20); Engine.Run(1);
        Assert.True(veteran.shield.gameObject.activeSelf);
        Engine.Run(10);
        Assert.False(veteran.shield.gameObject.activeSelf);
        Assert.Equal(30f / 50, veteran.shieldBar.localScale.x, 3);
        // Instantiates the first ship from level 1's boss spawner at (14,5,0), which is expected
        // to put up the Boss 1 text.
        var boss = (Transform)Object.Instantiate(GS.Level1.GetComponent<LandscapeTravel>().BOSS.GetComponent<SpawnShips>().Ships[0], new Vector3(14, 5, 0), Quaternion.identity);
        Engine.Run(1);
        Assert.True(Shows("Boss 1"));
        // After 31 more seconds the veteran is expected to be gone while the boss remains.
        Engine.Run(60 * 31);
        Assert.True(veteran == null && veteran.transform.parent == null);
        Assert.True(boss != null);
    }

    [Fact]
    public void KilledEnemyPaysExperienceDropsACoinExplodesAndLeavesItsSmoke()
    {
        Fight();
        var fighter = Fighter(8, 3);
        Engine.Run(1);
        // Counts are taken after one step, so the fighter is in place before the kill.
        int kills = PH.killCounter, coins = Count("Coin");
        // A kill is expected to give 20 experience, one kill, one coin, an explosion and one of
        // the clips in SW.explodeObject.
        fighter.AddjustCurrentHealth(-1000); Engine.Run(1);
        Assert.Equal((20f, kills + 1), (PH.CURExp, PH.killCounter));
        Assert.Equal(coins + 1, Count("Coin"));
        Assert.True(Count("Explosion") > 0);
        Assert.True(fighter == null);
        Assert.Contains(SW.GetComponent<AudioSource>().played, c => SW.explodeObject.Contains(c));

        var debris = Blank("Debris"); var after = Blank("AfterDeath"); var drop = Blank("Drop");
        Transform smoke = null;
        // This enemy carries debris, an after-death spawn and a smoke trail whose DestroyObject
        // starts disabled, so the kill can be seen to enable it.
        var rich = Enemy(e =>
        {
            var eh = e.GetComponent<EnemyHealth>();
            eh._spawnDebris = true; eh.Debris = new[] { debris }; eh._instatiateOnDeath = true; eh.SpawnAfterDeath = new[] { after };
            smoke = new GameObject("Smoke").transform; smoke.parent = e.transform;
            smoke.gameObject.AddComponent<ParticleEmitter>(); smoke.gameObject.AddComponent<DestroyObject>().enabled = false;
            eh.SmokeTrail = smoke;
        }).GetComponent<EnemyHealth>();
        Engine.Run(1);
        var trail = rich.SmokeTrail;
        rich.AddjustCurrentHealth(-1000); Engine.Run(1);
        Assert.Equal((1, 1), (Count("Debris"), Count("AfterDeath")));
        // The trail outlives the enemy: it is unparented, its emission is off and its timer is
        // enabled.
        Assert.True(trail != null && trail.parent == null);
        Assert.False(trail.GetComponent<ParticleEmitter>().emit);
        Assert.True(trail.GetComponent<DestroyObject>().enabled);

        // Forty enemies with one drop each, placed at y 0 to 3.9. Accepting 18 to 36 drops means a
        // drop is expected on some kills but not on all.
        var many = Enumerable.Range(0, 40).Select(i => Enemy(e => e.GetComponent<EnemyHealth>().Drops = new[] { drop }, 8, i * 0.1f).GetComponent<EnemyHealth>()).ToList();
        Engine.Run(1);
        foreach (var e in many) e.AddjustCurrentHealth(-1000);
        Engine.Run(1);
        Assert.InRange(Count("Drop"), 18, 36);
    }

    [Fact]
    public void AsteroidBossShrinksAndThrowsDebrisAndGroundKillsTheFragile()
    {
        Fight();
        var rock = Blank("Rock");
        var boss = Enemy(e =>
        {
            var eh = e.GetComponent<EnemyHealth>();
            // The boss throws rocks from its own transform and is given two meshes and a
            // MeshFilter.
            eh._asteroidBoss = true; eh.Debris = new[] { rock }; eh.AsteroidDebrisSpawnPoint = e.transform;
            eh.meshes = new[] { new Mesh(), new Mesh() };
            e.AddComponent<MeshFilter>();
        }).GetComponent<EnemyHealth>();
        Engine.Run(2);
        // Each hit adds one to AsteroidHits and one rock, and the scale is 30 less 0.01 per hit;
        // from 0 hits, two more give 29.98.
        int hits = boss.AsteroidHits, rocks = Count("Rock");
        boss.AddjustCurrentHealth(-10); Engine.Run(1);
        boss.AddjustCurrentHealth(-10); Engine.Run(2);
        Assert.Equal(hits + 2, boss.AsteroidHits);
        Assert.Equal(rocks + 2, Count("Rock"));
        Assert.Equal(30 - boss.AsteroidHits * 0.01f, boss.transform.localScale.x, 4);

        // A fragile enemy at y -9 is expected to die once the ground trigger is on, paying 10
        // experience.
        var fragile = Enemy(e => e.GetComponent<EnemyHealth>()._canGetHurt = true, 0, -9).GetComponent<EnemyHealth>();
        GS.GroundTrigger.gameObject.SetActive(true);
        float exp = PH.CURExp;
        Engine.Run(2);
        Assert.True(fragile == null);
        Assert.Equal(exp + 10, PH.CURExp);
    }

    [Fact]
    public void BossKillsCompleteTheMissionAndSaveUnlockDifficultyRanksAndMedal()
    {
        Fight();
        // Reads GS's field Level1, Level2 and so on by reflection and spawns that level's first
        // boss ship at (14,0,0); its EnemyHealth sits on the first child.
        Transform Boss(int n) => (Transform)Object.Instantiate(((Transform)GS.GetType().GetField("Level" + n).GetValue(GS)).GetComponent<LandscapeTravel>().BOSS.GetComponent<SpawnShips>().Ships[0], new Vector3(14, 0, 0), Quaternion.identity);
        var b1 = Boss(1).GetChild(0).GetComponent<EnemyHealth>();
        Engine.Run(1);
        b1.AddjustCurrentHealth(-10000); Engine.Run(1);
        // The first kill completes the mission and unlocks stage 2. For level 1 it records the
        // boss kill and difficulty 3, one of each rank and the medal.
        Assert.True(GS._missionCompleted);
        Assert.False(GS._missionInProgress);
        Assert.Equal((2, 1, 3), (PlayerPrefs.GetInt("stageUnlock"), PlayerPrefs.GetInt("lvl1BossKill"), PlayerPrefs.GetInt("lvl1difficulty")));
        Assert.Equal((1, 1, 1), (GS.Elite, GS.Veteran, GS.Recruit));
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementLVL1MOH"));
        // Resetting the mission flags and the level's seconds lets the next boss kill count as a
        // new completion.
        GS._missionCompleted = false; GS._missionInProgress = true; GS.Level1.GetComponent<LandscapeTravel>().seconds = 0;

        // At difficulty 1, stored as 2, with money spent, the ranks become (1,2,2): veteran and
        // recruit each gain one, and no medal is saved.
        GS.DifficultyLevel = 1; PH._noMoneySpent = false;
        var b2 = Boss(2).GetChild(0).GetComponent<EnemyHealth>();
        Engine.Run(1);
        b2.AddjustCurrentHealth(-10000); Engine.Run(1);
        Assert.Equal((3, 2), (PlayerPrefs.GetInt("stageUnlock"), PlayerPrefs.GetInt("lvl2difficulty")));
        Assert.Equal((1, 2, 2), (GS.Elite, GS.Veteran, GS.Recruit));
        Assert.Equal(0, PlayerPrefs.GetInt("AchievementLVL2MOH"));
        // This second boss-1 kill comes before the flags are reset again, and it leaves the unlock
        // and the ranks as they were.
        var again = Boss(1).GetChild(0).GetComponent<EnemyHealth>();
        Engine.Run(1);
        again.AddjustCurrentHealth(-10000); Engine.Run(1);
        GS._missionCompleted = false; GS._missionInProgress = true; GS.Level1.GetComponent<LandscapeTravel>().seconds = 0;
        Assert.Equal(3, PlayerPrefs.GetInt("stageUnlock"));
        Assert.Equal((1, 2, 2), (GS.Elite, GS.Veteran, GS.Recruit));

        // Level 5's boss raises the unlock to 6 and shows a BlackHole 10 units to the right of
        // PC.Instance.
        var b5 = Boss(5).GetChild(0).GetComponent<EnemyHealth>();
        Engine.Run(1);
        b5.AddjustCurrentHealth(-10000); Engine.Run(1);
        Assert.Equal(6, GS._StageUnlock);
        var hole = Engine.objects.Single(g => g.name == "BlackHole" && g.activeInHierarchy).transform;
        Assert.Equal(PC.Instance.transform.position + new Vector3(10, 0, 0), hole.position);
    }

    /// <summary>
    /// Adds a movement component with speed 2 and a 2-second stop-go period to a new enemy, lets
    /// the caller set its pattern flags, and marks the health as boss when asked.
    /// </summary>
    static EnemyAImovement Mover(System.Action<EnemyAImovement> flags, bool boss = false) =>
        Enemy(e =>
        {
            e.GetComponent<EnemyHealth>()._boss = boss;
            var m = e.AddComponent<EnemyAImovement>();
            m.moveSpeed = 2; m.stopGoSeconds = 2;
            flags(m);
        }).GetComponent<EnemyAImovement>();

    [Fact]
    public void MovementPatternsMoveTheParentAsLaidOut()
    {
        Fight();
        var goStop = Mover(m => m._goStop = true);
        var zig = Mover(m => m._zigZag = true);
        var wave = Mover(m => m._waveUpDown = true);
        var circle = Mover(m => m._circle = true, true);
        var up = Mover(m => m._GoUp = true);
        Engine.Run(1);
        var movers = new[] { goStop, zig, wave, circle };
        // Measures how far each mover's parent travels over the given seconds, at 60 steps each.
        Vector3[] Step(float seconds)
        {
            var from = movers.Select(m => m.transform.parent.position).ToArray();
            Engine.Run((int)(seconds * 60));
            return movers.Select((m, i) => m.transform.parent.position - from[i]).ToArray();
        }
        // In 0.9 seconds at speed 2, or 1.8 units, goStop and zigzag go more than 1.5 left, the
        // wave goes left and up, and the boss circle goes straight down.
        var early = Step(0.9f);
        Assert.True(early[0].x < -1.5f && early[1].x < -1.5f);
        Assert.True(early[2].x < 0 && early[2].y > 0);
        Assert.True(early[3].y < -1.5f && early[3].x == 0);
        Engine.Run(150);
        // After 150 more steps, goStop is in its stop phase, zigzag moves only down, and the
        // circle has turned left.
        var later = Step(0.5f);
        Assert.Equal(Vector3.zero, later[0]);
        Assert.True(later[1].y < 0 && later[1].x == 0);
        Assert.True(later[3].x < 0);
        Engine.Run(60 * 5);
        // About 535 steps, or 8.9 seconds, have passed by now, yet the circle's moveSeconds is
        // expected to be at most 8.1.
        Assert.InRange(circle.moveSeconds, 0, 8.1f);
        // The GoUp mover rises more than 1 in local y.
        Assert.True(up.transform.localPosition.y > 1);
    }

    [Fact]
    public void HurtCraftSmokesOnceAndFragileOnesFallNoseDown()
    {
        Fight();
        var blade = new GameObject("Blade").transform;
        // The craft can be hurt, has a body without gravity, and has a blade to spin.
        var craft = Mover(m => { m.GetComponent<EnemyHealth>()._canGetHurt = true; m.gameObject.AddComponent<Rigidbody>().useGravity = false; m.Blade = blade; });
        Engine.Run(2);
        var spin = craft.Blade.rotation;
        Engine.Run(2);
        // The blade's z rotation changes between steps.
        Assert.NotEqual(spin.z, craft.Blade.rotation.z);
        var eh = craft.GetComponent<EnemyHealth>();
        // Breaking the shield and taking 130 health is expected to start one smoke trail, turn
        // gravity on and tilt the craft. It then drops more than half a unit in 30 steps.
        eh.AddjustCurrentShield(-1000); eh.AddjustCurrentHealth(-130); Engine.Run(30);
        Assert.Equal(1, Count("SmokeTrail"));
        Assert.True(craft.GetComponent<Rigidbody>().useGravity);
        Assert.True(craft.mobRotationWhenMoving > 0);
        float y = craft.transform.position.y; Engine.Run(30);
        Assert.True(craft.transform.position.y < y - 0.5f);
    }

    /// <summary>
    /// Makes a shooting enemy that fires every second with EnemyShot ammo and 30 impact damage;
    /// setup can change any of it.
    /// </summary>
    static EnemyAIMulti Shooter(System.Action<EnemyAIMulti> setup) =>
        Enemy(e =>
        {
            var ai = e.AddComponent<EnemyAIMulti>();
            ai._shooter = true; ai.shootingSpeed = 1; ai.ShootSound = new AudioClip(); ai.objectImpactDMG = 30;
            ai.AmmoType = Blank("EnemyShot");
            setup(ai);
        }).GetComponent<EnemyAIMulti>();

    [Fact]
    public void ShootersFireOnTheirIntervalAndRamThePlayer()
    {
        Fight();
        var single = Shooter(a => { });
        var burst = Shooter(a => { a._burstShot = true; a.BulletSpawnPoint = new GameObject("Muzzle").transform; a.AmmoType = Blank("BurstShot"); });
        Engine.Run(60 * 4);
        // Four seconds at one shot a second give 3 or 4 shots. The burst shooter has the same
        // interval and fires five per volley, so its count is five times the single shooter's.
        Assert.InRange(Count("EnemyShot"), 3, 4);
        Assert.Equal(5 * Count("EnemyShot"), Count("BurstShot"));
        // The rammer does not shoot and is destroyed on impact.
        var rammer = Shooter(a => { a._shooter = false; a._destroyEnemyOnImpact = true; });
        Engine.Run(1);
        PH.CURShield = 100;
        // Moving it onto PC.Instance costs 30 of the 100 shield, its impact damage.
        rammer.transform.parent.position = PC.Instance.transform.position; Engine.Run(1);
        Assert.Equal(70f, PH.CURShield, 0);
        Assert.True(rammer == null);

        // At stage 2, with the level switched from _speed1 to _speed3, a new shooter's interval
        // goes from 1 to 0.5.
        GS._Stage = 2; Engine.Run(2);
        var land = GS.Level2.GetComponent<LandscapeTravel>();
        var pacedShooter = Shooter(a => { });
        land._speed1 = false; land._speed3 = true; Engine.Run(1);
        Assert.Equal(0.5f, pacedShooter.shootingSpeed);

    }

    /// <summary>
    /// Builds a bullet prefab with speed 3, damage 25 and a 2-second timer, lets flags pick its
    /// path, and returns a copy at (x,y,0).
    /// </summary>
    static BulletEnemy Shot(System.Action<BulletEnemy> flags, float x = 6, float y = 3)
    {
        GameObject prefab = null;
        Engine.Build(() =>
        {
            prefab = Engine.MakePrefab(new GameObject("Shot"));
            prefab.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
            var b = prefab.AddComponent<BulletEnemy>();
            b.bulletSpeed = 3; b.bulletDamage = 25; b.destroyObjectTimer = 2;
            flags(b);
        });
        return ((GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity)).GetComponent<BulletEnemy>();
    }

    [Fact]
    public void EnemyShotsFollowTheirPathExplodeAtTheFuseAndHitThePlayer()
    {
        Fight();
        var left = Shot(b => b._goLeft = true);
        var up = Shot(b => b._goUp = true, 6, -3);
        var shards = Shot(b => { b._SpawnShards = true; b.BulletShardLR = Blank("Shard"); b._flashScreen = true; }, 9, 5);
        Engine.Run(30);
        // Half a second at speed 3 is 1.5 units: the left shot goes from x 6 to 7.5, and the up
        // shot from y -3 to -1.5.
        Assert.Equal(7.5f, left.transform.position.x, 1);
        Assert.Equal(-1.5f, up.transform.position.y, 1);
        Engine.Run(100);
        // By step 130, past the 2-second timer, the shard bullet is gone, leaving four shards and
        // at least one screen flash.
        Assert.True(shards == null);
        Assert.Equal(4, Count("Shard"));
        Assert.True(Count("Blitz") >= 1);

        // A shot 0.3 from PC.Instance hits within two steps. The 10 shield runs out and health
        // drops 25 to 75, and a 0.05-scale air explosion appears that is gone 15 steps later.
        PH.CURShield = 10; PH.CURHealth = 100;
        var hit = Shot(b => b._goForward = true, PC.Instance.transform.position.x + 0.3f, PC.Instance.transform.position.y);
        Engine.Run(2);
        Assert.True(hit == null);
        Assert.InRange(PH.CURShield, 0f, 0.1f);
        Assert.Equal(75f, PH.CURHealth);
        Assert.Equal(0.05f, Engine.objects.First(g => g.name == "AirExplosion" && g.activeInHierarchy).transform.localScale.x, 3);
        Engine.Run(15);
        Assert.Equal(0, Count("AirExplosion"));
        // With shieldDuration at 5, a second identical hit leaves health at 75.
        SS.shieldDuration = 5; Engine.Run(1);
        Shot(b => b._goForward = true, PC.Instance.transform.position.x + 0.3f, PC.Instance.transform.position.y);
        Engine.Run(2);
        Assert.Equal(75f, PH.CURHealth);

        // With the ground trigger on, a plain shot at y -9 is removed but a black-hole shot is
        // not.
        GS.GroundTrigger.gameObject.SetActive(true);
        var grounded = Shot(b => { }, 3, -9);
        var hole = Shot(b => b._blackHole = true, 5, -9);
        Engine.Run(2);
        Assert.True(grounded == null && hole != null);
    }

    [Fact]
    public void AsteroidsDriftAndSplitOnceAndFishJumpWithSplashes()
    {
        Fight();
        Transform piece = Blank("Piece");
        AsteroidAI roid = null; EnemyHealth core = null;
        // The asteroid prefab has a Core child tagged Enemy, whose EnemyHealth the test later
        // zeroes to split the rock.
        Engine.Build(() =>
        {
            var go = Engine.MakePrefab(new GameObject("Asteroid"));
            go.AddComponent<AudioSource>();
            var main = new GameObject("Core") { tag = "Enemy" };
            main.transform.parent = go.transform; main.transform.localPosition = Vector3.zero;
            core = main.AddComponent<EnemyHealth>(); core.destroyShipTimer = 100;
            roid = go.AddComponent<AsteroidAI>();
            roid._asteroidLeft = true; roid.moveSpeed = 2; roid._npc = true; roid._mainObject = true;
            roid.mainObject = main.transform; roid.childObject = piece; roid.explosionSound = new AudioClip();
        });
        // The components captured inside Build belong to the prefab, so both are fetched again
        // from the copy.
        roid = ((GameObject)Object.Instantiate(roid.gameObject, new Vector3(8, 3, 0), Quaternion.identity)).GetComponent<AsteroidAI>();
        core = roid.mainObject.GetComponent<EnemyHealth>();
        Engine.Run(30);
        // Half a second at speed 2 moves the asteroid from x 8 to 7.
        Assert.Equal(7, roid.transform.position.x, 1);
        // With the core's health at zero, the asteroid is expected within three steps to split
        // into four pieces and play its explosion once.
        core.CURhealth = 0; Engine.Run(3);
        Assert.Equal(4, Count("Piece"));
        Assert.Single(roid.GetComponent<AudioSource>().played);

        // Counted on the splash prefab counts each splash copy; made is static, so it is reset
        // first.
        SW.WaterExplosion = Blank("Splash");
        SW.WaterExplosion.gameObject.AddComponent<Counted>();
        Counted.made = 0;
        var splash = new AudioClip();
        var fish = Enemy(e =>
        {
            var m = e.AddComponent<EnemyAImovement>();
            var f = e.AddComponent<RoidFish>();
            f.Body = new GameObject("Body").transform; f.Jaw = new GameObject("Jaw").transform; f.Tail = new GameObject("Tail").transform;
            f._jumpRandom = true; f.Splash = splash;
        }, 4, -6).GetComponent<RoidFish>();
        Engine.Run(1);
        // Over ten seconds the fish is expected to jump once: one splash sound, two splash
        // objects, and a move left past x 3.
        Engine.Run(60 * 10);
        Assert.Equal(1, Played(splash));
        Assert.Equal(2, Counted.made);
        Assert.True(fish.transform.parent.position.x < 3);
        Assert.True(fish.a != 0 && fish.c != 0);
    }

    /// <summary>
    /// Builds a boss prefab with boss health, a multi AI firing every 2 seconds with three ammo
    /// types, two muzzles under the body and an audio source. It lets setup add parts, then returns
    /// a copy at (10,5,0) with its components.
    /// </summary>
    static (GameObject parent, EnemyAIMulti ai, EnemyHealth eh) Boss(System.Action<GameObject> setup)
    {
        GameObject body = null;
        Engine.Build(() =>
        {
            body = Engine.MakePrefab(new GameObject("BossBody") { tag = "Enemy" });
            var eh = body.AddComponent<EnemyHealth>(); eh._boss = true; eh.destroyShipTimer = 100;
            var ai = body.AddComponent<EnemyAIMulti>(); ai.shootingSpeed = 2;
            ai.AmmoType = Blank("Fireball"); ai.AmmoType2 = Blank("TailShot"); ai.AmmoTypeBoss = Blank("BossShot");
            ai.BulletSpawnPoint = new GameObject("Spawn1").transform; ai.BulletSpawnPoint2 = new GameObject("Spawn2").transform;
            ai.BulletSpawnPoint.parent = ai.BulletSpawnPoint2.parent = body.transform;
            body.AddComponent<AudioSource>();
            setup(body);
        });
        body = (GameObject)Object.Instantiate(body, new Vector3(10, 5, 0), Quaternion.identity);
        return (body, body.GetComponent<EnemyAIMulti>(), body.GetComponent<EnemyHealth>());
    }

    [Fact]
    public void Level2BossAttacksJustBeforeItsCooldownAndVolleysTwiceWhenHurt()
    {
        Fight();
        LVL2bossAI ai = null;
        var (body, multi, eh) = Boss(b =>
        {
            var head = new GameObject("Head");
            head.transform.parent = b.transform;
            head.AddComponent<Animation>(); head.AddComponent<AudioSource>();
            ai = head.AddComponent<LVL2bossAI>();
            ai.gunBodyMount = b.transform; ai.gunMountTail = b.transform;
        });
        // The head captured in setup is the prefab's, so the copy's head is found by name.
        ai = GameObject.Find("Head").GetComponent<LVL2bossAI>();
        int Shots() => Count("Fireball") + Count("TailShot") + Count("BossShot");
        // For 100 steps the boss idles and fires nothing.
        Engine.Run(100);
        Assert.Equal(LVL2bossAI.State.Idle, ai._state);
        Assert.Equal(0, Shots());
        Until(() => ai._state == LVL2bossAI.State.Attack);
        // The attack starts only when the cooldown is within 0.1 of the 2-second interval.
        Assert.True(multi.cooldown >= multi.shootingSpeed - 0.1f);
        Until(() => ai._state == LVL2bossAI.State.Idle);
        // One attack leaves 9, 5 or 12 shots.
        Assert.Contains(Shots(), new[] { 9, 5, 12 });
        int one = Shots();
        // At a third of its health the boss volleys twice per attack. The old shots are destroyed,
        // so the new count of 18, 10 or 24 is double a single volley.
        eh.CURhealth = eh.MAXhealth / 3;
        foreach (var o in Engine.objects.Where(g => new[] { "Fireball", "TailShot", "BossShot" }.Contains(g.name) && g.activeInHierarchy).ToList()) Object.DestroyImmediate(o);
        Until(() => ai._state == LVL2bossAI.State.Attack);
        Until(() => ai._state == LVL2bossAI.State.Idle);
        Assert.Contains(Shots(), new[] { 18, 10, 24 });
    }

    [Fact]
    public void Level3BossIsExposedFourSecondsInEightAndEntersFrenzyOnce()
    {
        Fight();
        LVL3bossAI ai = null;
        var (body, multi, eh) = Boss(b =>
        {
            ai = b.AddComponent<LVL3bossAI>();
            ai.Torso = new GameObject("Torso").transform; ai.Torso.gameObject.AddComponent<Animation>();
            ai.Buttom = new GameObject("Legs").transform; ai.Buttom.gameObject.AddComponent<Animation>();
            ai.cooldown = 1;
        });
        ai = body.GetComponent<LVL3bossAI>();
        // The boss starts unshielded, fires at least two fireballs by step 180, is shielded by
        // step 250 and open again by step 490: four seconds of each eight.
        Engine.Run(60);
        Assert.False(eh._mobShielded);
        Engine.Run(120);
        Assert.True(Count("Fireball") >= 2);
        Engine.Run(70);
        Assert.True(eh._mobShielded);
        Engine.Run(240);
        Assert.False(eh._mobShielded);
        // Dropping to a third of its health enters frenzy and sets the shield to 1000.
        eh.CURhealth = eh.MAXhealth / 3; Engine.Run(1);
        Assert.Equal((true, 1000f), (ai._frenzy, eh.CURshield));
        // Over three seconds of frenzy, a shield lowered to 500 is not refilled, and 4 to 7
        // fireballs are fired.
        eh.CURshield = 500; int shots = Count("Fireball");
        Engine.Run(180);
        Assert.Equal(500f, eh.CURshield);
        Assert.InRange(Count("Fireball") - shots, 4, 7);
    }

    [Fact]
    public void JawsFollowTheCooldownBossesMoveWholeSecondsAndGrowl()
    {
        Fight();
        OpenJaws jaws = null; BossMoveLeft mover = null, back = null; BossRandomSounds growl = null;
        var (body, multi, eh) = Boss(b =>
        {
            jaws = b.AddComponent<OpenJaws>();
            jaws.UpperJaw = new GameObject("Upper").transform; jaws.LowerJaw = new GameObject("Lower").transform;
            mover = new GameObject("Mover").AddComponent<BossMoveLeft>(); mover.MoveSpeed = 2; mover.moveSeconds = 2;
            back = new GameObject("Back").AddComponent<BossMoveLeft>(); back.MoveSpeed = 2; back.moveSeconds = 1; back._inverseMove = true;
            growl = b.AddComponent<BossRandomSounds>(); growl.RandomSounds = new[] { new AudioClip() };
        });
        // The jaw angle is expected between -69 and -59 after 80 steps and back near 0 by step
        // 170.
        jaws = body.GetComponent<OpenJaws>();
        Engine.Run(80);
        Assert.InRange(jaws.a, -69f, -59f);
        Engine.Run(90);
        Assert.InRange(jaws.a, -0.1f, 2f);
        Engine.Run(10);
        // By step 180, or three seconds, the movers have run 2 and 1 seconds at speed 2: -4 for
        // the normal one and +2 for the inverse one.
        Assert.Equal(-4, mover.transform.position.x, 0);
        Assert.Equal(2, back.transform.position.x, 0);
        // One growl has played by then, and two or three in total after 16 more seconds.
        Assert.Single(body.GetComponent<AudioSource>().played);
        Engine.Run(60 * 16);
        Assert.InRange(body.GetComponent<AudioSource>().played.Count, 2, 3);
    }
}

/// <summary>Counts the copies made of the prefab that carries it.</summary>
public class Counted : MonoBehaviour
{
    /// <summary>
    /// Static, so it counts across all copies and must be reset before each count.
    /// </summary>
    public static int made;
    /// <summary>
    /// Runs once for each created copy.
    /// </summary>
    void Awake() => made++;
}
