// The game's two scenes, built from the project's own classes as the engine would load them.
// Art and sound are blank placeholders; objects the scripts Instantiate are prefabs kept out of the scene.
using UnityEngine;

/// <summary>
/// Each scene is a build function. Engine.LoadScene runs it inside Engine.Build, so every field
/// below is filled before any script gets Awake or OnEnable, and only objects active when the build
/// ends are woken.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Scene0", Scene0);
        Engine.RegisterScene("Scene1", Scene1);
    }

    static Texture2D Tex(string name) => new Texture2D { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Parenting comes before the position, so x, y and z are assigned as the object's position
    /// whatever the parent is, which is world space for Unity's Transform.position. An object made
    /// inactive here is skipped by the build's wake pass until something activates it.
    /// </summary>
    static Transform Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go.transform;
    }
    static T Add<T>(Transform t) where T : Component, new() => t.gameObject.AddComponent<T>();
    /// <summary>
    /// Gives an object a cube collider of the given edge and a renderer, so the overlap tests in
    /// Engine.Step can meet it.
    /// </summary>
    static Transform Box(Transform t, float size = 1)
    {
        Add<BoxCollider>(t).size = new Vector3(size, size, size);
        Add<Renderer>(t);
        return t;
    }
    /// <summary>A prefab: a blank object with a renderer, kept out of the scene.</summary>
    static Transform Prefab(string name, string tag = "Effects")
    {
        var t = Obj(name);
        // Engine.LoadScene skips objects whose root is an asset, so prefabs made here outlive a
        // later scene load.
        Engine.MakePrefab(t.gameObject);
        // The tag defaults to Effects, and projectile and enemy prefabs pass Untagged; a prefab's
        // tag carries over to every copy, since CloneTree copies it.
        t.gameObject.tag = tag;
        Add<Renderer>(t);
        return t;
    }

    public static void Scene0()
    {
        var p = Add<Preloader>(Obj("Preloader"));
        p.Logo = Tex("Logo");
        p.switchSceneTimer = 3;
    }

    public static void Scene1()
    {
        // One skin, shared by every script here that draws GUI.
        var skin = new GUISkin();
        var cam = Obj("Main Camera", null, 5.8f, 0.9f, -21.6f);
        // The MainCamera tag is how Camera.main finds this camera, and through it the mouse ray
        // cast each frame.
        cam.gameObject.tag = "MainCamera";
        // An orthographic size of 7 makes the view 14 units high around the camera's y of 0.9, so
        // it spans y -6.1 to 7.9; the borders and positions below depend on it.
        Add<Camera>(cam).orthographicSize = 7;

        // Prefabs
        var explosion = Prefab("Explosion");
        var blood = Prefab("Blood");
        var bullet = Prefab("Bullet", "Untagged");
        // Instantiate remaps only references into the copied hierarchy, so every fired bullet
        // still refers to the Blood prefab itself.
        var b = Add<Bullet>(bullet); b.bulletSpeed = 30; b.bulletDamage = 25; b.destroyObjectTimer = 1.5f; b.Blood = blood;
        Add<BoxCollider>(bullet).size = new Vector3(0.3f, 0.3f, 0.3f);
        // The rocket variants differ only in the two path flags and the launch degree; all share
        // speed 15, damage 60 and the same timers.
        Transform Rocket(string name, bool weave, bool parabola, float degree)
        {
            var r = Prefab(name, "Untagged");
            var s = Add<Rocket>(r); s.bulletSpeed = 15; s.rocketDamage = 60; s.destroyTimer = 3; s.SwitchTimer = 100;
            s._nukeUp = weave; s._parabola = parabola; s.launchDegree = degree;
            Add<BoxCollider>(r).size = new Vector3(0.5f, 0.5f, 0.5f);
            return r;
        }
        var bomb = Prefab("Bomb", "Untagged");
        Add<Bomb>(bomb).bombDamage = 80;
        Add<BoxCollider>(bomb).size = new Vector3(0.5f, 0.5f, 0.5f);
        // The Rigidbody keeps useGravity on, so each frame of the stub's physics adds 9.81 * dt of
        // downward speed, about 0.16 per frame at 1/60 s.
        Add<Rigidbody>(bomb);
        var homing = Prefab("HomingMissile", "Untagged");
        var hm = Add<HomingMissile>(homing); hm.bulletSpeed = 10; hm.rocketDamage = 50; hm.homingTimer = 0.5f;
        Add<BoxCollider>(homing).size = new Vector3(0.5f, 0.5f, 0.5f);
        var enemyBullet = Prefab("BulletEnemy", "Untagged");
        var eb = Add<BulletEnemy>(enemyBullet); eb.bulletSpeed = 6; eb.bulletDamage = 10; eb.destroyObjectTimer = 4; eb._goForward = true;
        Add<BoxCollider>(enemyBullet).size = new Vector3(0.3f, 0.3f, 0.3f);
        var smoke = Prefab("SmokeTrail");
        Add<ParticleEmitter>(smoke); var fade = Add<DestroyObject>(smoke); fade.enabled = false; fade.destroyTimer = 2;

        var coin = Prefab("Coin", "Untagged");
        var pu = Add<PowerUps>(coin); pu._money = true;
        Add<BoxCollider>(coin);
        // Registered under this path, so Resources lookups for PowerUps/Coin return the coin
        // prefab without a direct reference.
        Engine.RegisterResource("PowerUps/Coin", coin.gameObject);

        // The player
        var player = Obj("Player");
        // The scripts sit on the PC child, which carries the Player tag; Player itself is only an
        // untagged holder.
        var pc = Obj("PC", player);
        pc.gameObject.tag = "Player";
        Add<PC>(pc);
        var ship = Obj("Ship", pc);
        Obj("Model", ship);
        var ph = Add<PlayerHealth>(pc);
        ph.mySkin = skin; ph.MAXHealth = ph.CURHealth = 100; ph.MAXShield = ph.CURShield = 100;
        ph.healthBar = Obj("HealthBar", pc); ph.shieldBar = Obj("ShieldBar", pc); ph._scaleHealthBar = 1;
        ph.Smoke = Obj("Smoke", pc); Add<ParticleEmitter>(ph.Smoke);
        ph.Immunity = Obj("Immunity", pc); ph.shieldHit = Obj("ShieldHit", pc);
        ph.Ship = ship; ph.Debris = Prefab("ShipDebris"); ph.TimeSpeed = 1; ph.Difficulty = 1; ph.Lives = 5;
        ph.bulletHitMetal = Clip("bulletHitMetal"); ph.bulletHitShield = Clip("bulletHitShield"); ph.PickCoin = Clip("PickCoin");
        var ss = Add<ShipSettings>(pc);
        ss.PowerUpDuration = Obj("PowerUpBar", pc); ss.bonusGunDurationT = Obj("BonusGunBar", pc);
        ss.ShieldDuration = Obj("ShieldBar2", pc); ss.TimeDuration = Obj("TimeBar", pc); ss.BonusGuns = Obj("BonusGuns", pc);
        ss.MAXfireSpeedMainGun = 0.1f; ss.rocketNukeAOE = 3;
        var sw = Add<SpecialWeaponScript>(pc);
        sw.mySkin = skin; sw.Explosion = explosion; sw.NormalExplosion = Prefab("NormalExplosion"); sw.rocketLaunch = Prefab("RocketLaunch");
        sw.airExplosion = Prefab("AirExplosion"); sw.hitGroundDust = Prefab("Dust"); sw.hitGroundExplosion = Prefab("GroundExplosion");
        sw.SmokeTrail = smoke; sw.Blitz = Prefab("Blitz");
        sw.Rocket = Rocket("Rocket", true, false, 0); sw.Rocket2 = Rocket("Rocket2", false, true, 20);
        sw.Rocket3 = Rocket("Rocket3", true, false, 10); sw.Rocket4 = Rocket("Rocket4", false, true, 30);
        sw.AirSupportRocket = Rocket("AirSupportRocket", false, false, -60);
        sw.Bomb = bomb; sw.HomingMissle = homing; sw.HomingMissle2 = homing;
        // At y 12 the launcher sits above the view's top edge at 7.9, which is 0.9 + 7.
        sw.AirSupportLaucher = Obj("AirSupportLauncher", null, 5, 12, 0);
        sw.explodeObject = new[] { Clip("explode1"), Clip("explode2") }; sw.DistantExplosions = new[] { Clip("distant") };
        sw.Launch = Clip("Launch"); sw.bombFall = Clip("bombFall"); sw.rocketExplode = Clip("rocketExplode"); sw.Alarm = Clip("Alarm");
        sw.AirStrike = Clip("AirStrike"); sw.ShipDamaged = Clip("ShipDamaged"); sw.TargetLost = Clip("TargetLost");
        sw.GLOBALcooldown = 2; sw.GlobalUltimateCD = 10;
        Add<KeyboardSpecialWeapons>(pc);
        // With radius 0.5 and height 1, the stub's controller becomes a unit cube with
        // half-extents (0.5, max(0.5, 0.5), 0.5).
        var cc = Add<CharacterController>(pc); cc.radius = 0.5f; cc.height = 1;
        Add<AudioSource>(pc);
        // The gun sits 0.6 to the right of the PC at the origin, with its flash light and mount as
        // children.
        var gunT = Obj("Gun", pc, 0.6f, 0, 0);
        var gun = Add<Gun>(gunT);
        gun._mainGun = true; gun.Bullet = bullet; gun.MuzzleFlash = Prefab("MuzzleFlash"); gun.FlashLight = Obj("FlashLight", gunT);
        gun.WeaponMount = Obj("WeaponMount", gunT); gun.MAXammo = 15; gun.Spread = 3; gun.ShootSound = Clip("Shoot"); gun.mySkin = skin;
        Add<AudioSource>(gunT);

        // The GM
        var gm = Obj("GM", null, 5.8f, 0.9f, 2);
        gm.gameObject.tag = "GM";
        var gs = Add<GameSettings>(gm);
        Add<ObjectFollowMouseClick>(gm);
        // The box is 60 by 30, larger than the 24.9 by 14 view at the default 1280 by 720 screen,
        // so a ray through any point of the view meets it.
        Add<BoxCollider>(gm).size = new Vector3(60, 30, 0.2f);
        Add<AudioSource>(gm);
        gs.mySkin = skin; gs.fontsize = 40; gs.mainHud = Tex("MainHud"); gs.ShipScreen = Tex("ShipScreen"); gs.Cutscene = Tex("Cutscene"); gs.cursor = Tex("Cursor");
        gs.Ship = ship;
        gs.ShipScreenBG = Obj("ShipScreenBG"); gs.ObjectHUD = Obj("ObjectHUD"); gs.ShipHudBars = Obj("ShipHudBars");
        // The ground strip spans y -10 to -8, under the view's lower edge at -6.1.
        gs.GroundTrigger = Obj("GroundTrigger", null, 5.8f, -9, 0);
        gs.GroundTrigger.gameObject.tag = "Ground";
        Add<BoxCollider>(gs.GroundTrigger).size = new Vector3(60, 2, 4);
        gs.Sky = new Material(); gs.Sky2 = new Material(); gs.Sky3 = new Material();
        gs.TitleMusic = Clip("TitleMusic"); gs.LVL1SpaceMusic = Clip("LVL1SpaceMusic"); gs.LVL2AntMusic = Clip("LVL2AntMusic");
        gs.LVL3CaveMusic = Clip("LVL3CaveMusic"); gs.LVL4CityMusic = Clip("LVL4CityMusic"); gs.LVL5Industria = Clip("LVL5Industria");
        gs.ButtonClickAccepted = Clip("ButtonClickAccepted");

        // HUD
        var hud = Obj("OnScreenHud");
        var osh = Add<OnScreenHud>(hud);
        osh.Lives1 = Obj("Lives1", hud); osh.Lives2 = Obj("Lives2", hud); osh.Lives3 = Obj("Lives3", hud); osh.Lives4 = Obj("Lives4", hud); osh.Lives5 = Obj("Lives5", hud);
        osh.Rockets1 = Obj("Rockets1", hud); osh.Rockets2 = Obj("Rockets2", hud); osh.Rockets3 = Obj("Rockets3", hud); osh.Rockets4 = Obj("Rockets4", hud); osh.Rockets5 = Obj("Rockets5", hud);
        osh.Bombs1 = Obj("Bombs1", hud); osh.Bombs2 = Obj("Bombs2", hud); osh.Bombs3 = Obj("Bombs3", hud); osh.Bombs4 = Obj("Bombs4", hud); osh.Bombs5 = Obj("Bombs5", hud);
        osh.AirStrike1 = Obj("AirStrike1", hud); osh.AirStrike2 = Obj("AirStrike2", hud); osh.AirStrike3 = Obj("AirStrike3", hud);
        gs.OnScreenHud = hud;

        var upgrades = Obj("ShipScreenButtons");
        // Each upgrade button gets a 0.3 collider at z -2, a pressed copy at -1.9 (0.1 further
        // from the camera at -21.6) and a default copy at -2, all under ShipScreenButtons; the
        // flag lambda picks which upgrade it is.
        void Upgrade(string name, float x, float y, System.Action<UpgradeButtons> flag)
        {
            var t = Box(Obj(name, upgrades, x, y, -2), 0.3f);
            var u = Add<UpgradeButtons>(t);
            flag(u);
            u.ButtonPressed = Obj(name + "Pressed", upgrades, x, y, -1.9f);
            u.ButtonDefault = Obj(name + "Default", upgrades, x, y, -2);
            u.Light = Obj(name + "Light", t);
        }
        Upgrade("Movement", -1.2f, 0.8f, u => u._movement = true);
        Upgrade("GunUpgrade", -1.2f, 0.3f, u => u._gun = true);
        Upgrade("ShieldUpgrade", -1.2f, -0.2f, u => u._shield = true);
        Upgrade("RocketsUpgrade", 1.2f, 0.8f, u => u._rockets = true);
        Upgrade("BombsUpgrade", 1.2f, 0.3f, u => u._bombs = true);
        Upgrade("RotateLeft", -0.5f, -0.9f, u => u._rotateButtonL = true);
        Upgrade("RotateRight", 0.5f, -0.9f, u => u._rotateButtonR = true);
        gs.ShipScreenButtons = upgrades;

        var shoot = Obj("ShootButtons");
        // The shoot buttons line the bottom at y -6 and x 10, 12 and 14, with 1.2 colliders at z
        // -3; each button is its own Button, and its pressed copy sits at -2.8.
        void Shoot(string name, float x, System.Action<Buttons> flag)
        {
            var t = Box(Obj(name, shoot, x, -6, -3), 1.2f);
            t.rotation = Quaternion.Euler(0, 180, 0); // faces the camera, so a pressed button moves towards it
            var s = Add<Buttons>(t);
            flag(s);
            s.Button = t; s.ButtonPressed = Obj(name + "Pressed", shoot, x, -6, -2.8f); s.Light = Obj(name + "Light", t); s.movebuttonUp = 1;
        }
        Shoot("RocketButton", 10, s => s._rocketButton = true);
        Shoot("BombButton", 12, s => s._bombButton = true);
        Shoot("AirStrikeButton", 14, s => s._airStrikeButton = true);
        gs.ShootButtons = shoot;

        // Out-of-bounds zones just outside the camera's view on the four sides
        float viewH = cam.GetComponent<Camera>().orthographicSize, viewW = viewH * Screen.width / Screen.height;
        void Border(string name, float x, float y, float w, float h)
        {
            var t = Obj(name, null, cam.position.x + x, cam.position.y + y, 0);
            t.gameObject.tag = "Border";
            Add<BoxCollider>(t).size = new Vector3(w, h, 4);
        }
        // Each border is 2 thick and its centre lies 1 beyond the half-size, so its inner face
        // lies on the view edge: BorderRight's centre is 5.8 + 12.44 + 1 = 19.24, so it spans
        // 18.24 to 20.24 against the right edge at 18.24.
        Border("BorderRight", viewW + 1, 0, 2, 20);
        Border("BorderLeft", -viewW - 1, 0, 2, 20);
        // Top and bottom are 30 long, covering the 24.9-wide view; left and right are 20 long,
        // covering its 14 height.
        Border("BorderTop", 0, viewH + 1, 30, 2);
        Border("BorderBottom", 0, -viewH - 1, 30, 2);

        // Levels
        gs.Level0 = Obj("Level0");
        // Each boss is its own prefab: an untagged holder whose body is tagged Enemy and carries a
        // 3-unit box and the health script.
        Transform Boss(int n)
        {
            var parent = Prefab("Boss" + n, "Untagged");
            var body = Box(Obj("Boss" + n + "Body", parent), 3);
            body.gameObject.tag = "Enemy";
            var eh = Add<EnemyHealth>(body);
            eh.mySkin = skin; eh.name = "Boss " + n; eh._boss = true; eh._BIGobject = true; eh.EXP = 100; eh.destroyShipTimer = 600;
            eh.MAXhealth = 300; eh.MAXshield = 100; eh.CURshield = 100;
            // For n from 1 to 5, exactly one of the five boss flags is true.
            eh._boss1 = n == 1; eh._boss2 = n == 2; eh._boss3 = n == 3; eh._boss4 = n == 4; eh._boss5 = n == 5;
            // Only the fifth boss also gets a BlackHole prefab with a cutscene trigger.
            if (n == 5)
            {
                var hole = Prefab("BlackHole", "Untagged");
                Add<TriggerCutscene>(hole);
                Add<BoxCollider>(hole).size = new Vector3(2, 2, 2);
                eh._instatiateBlackHole = true; eh.BlackHole = hole;
            }
            return parent;
        }
        Transform Level(int n, string tag)
        {
            // Levels are built inactive, so none is woken at the end of the scene build; each gets
            // Awake and OnEnable only once it is activated.
            var l = Obj("Level" + n, null, 0, 0, 0, false);
            l.gameObject.tag = tag;
            var lt = Add<LandscapeTravel>(l);
            lt.mySkin = skin; lt.spawnBossAtSeconds = 60; lt._speed1 = true;
            lt.LandSpawnPoint = Obj("LandSpawnPoint", l, 57.2f, -8, 5);
            // The three land pieces lie end to end, 28.6 apart, and LandSpawnPoint sits on Land3's
            // spot at 57.2.
            lt.Land1 = Obj("Land1", l, 0, -8, 5); lt.Land2 = Obj("Land2", l, 28.6f, -8, 5); lt.Land3 = Obj("Land3", l, 57.2f, -8, 5);
            foreach (var land in new[] { lt.Land1, lt.Land2, lt.Land3 }) land.rotation = Quaternion.Euler(0, 180, 0);
            lt._level1space = n == 1; lt._level2queen = n == 2; lt._level3cave = n == 3; lt._level4city = n == 4; lt._level5redspace = n == 5;
            // The BOSS holder starts inactive and spawns its level's own boss prefab from x 14.
            var boss = Obj("BOSS", l, 0, 0, 0, false);
            var sp = Add<SpawnShips>(boss);
            sp._spawnBoss = true; sp.Ships = new[] { Boss(n) }; sp.SpawnPoint = Obj("BossSpawnPoint", boss, 14, 0, 0);
            lt.BOSS = boss;
            return l;
        }
        // Only Level2 gets a tag of its own, LvL2.
        gs.Level1 = Level(1, "Untagged"); gs.Level2 = Level(2, "LvL2"); gs.Level3 = Level(3, "Untagged");
        gs.Level4 = Level(4, "Untagged"); gs.Level5 = Level(5, "Untagged");

        // The common enemy is a holder prefab plus a body tagged Enemy, with health, stop-and-go
        // movement and a shooter that fires the enemy bullet prefab.
        var trash = Prefab("Fighter", "Untagged");
        var fighter = Box(Obj("FighterBody", trash), 2);
        fighter.gameObject.tag = "Enemy";
        var feh = Add<EnemyHealth>(fighter);
        feh.mySkin = skin; feh.MAXhealth = 100; feh.MAXshield = feh.CURshield = 50; feh.EXP = 20; feh._BIGobject = true; feh.destroyShipTimer = 30;
        feh.shield = Obj("Shield", fighter); feh.healthBar = Obj("HealthBar", fighter); feh.shieldBar = Obj("ShieldBar", fighter); feh._scaleHealthBar = 1;
        var mv = Add<EnemyAImovement>(fighter); mv._goStop = true; mv.moveSpeed = 3; mv.stopGoSeconds = 2;
        var ai = Add<EnemyAIMulti>(fighter); ai._shooter = true; ai.shootingSpeed = 2; ai.AmmoType = enemyBullet; ai.ShootSound = Clip("EnemyShoot"); ai.objectImpactDMG = 20;
        // Only Level1 gets this spawner; it is an inactive child of the inactive level, with
        // MAXSpawns 20, _spawnTimerInBetween 2 and two spawn points at x 18.
        var mobs = Obj("MobsTrash", gs.Level1, 0, 0, 0, false);
        var ms = Add<SpawnShips>(mobs);
        ms.Ships = new[] { trash }; ms._spawnTimerInBetween = 2; ms.MAXSpawns = 20;
        ms.SpawnPoints = new[] { Obj("SpawnPointA", mobs, 18, 1, 0), Obj("SpawnPointB", mobs, 18, -1, 0) };
        gs.Level1.GetComponent<LandscapeTravel>().MobsTrash = mobs;

        // Ending
        var ending = Obj("Ending", null, 6.5f, -1, 5.5f, false);
        var eb2 = Add<EndingBlackHole>(ending);
        Add<AudioSource>(ending);
        eb2.mySkin = skin; eb2.Debris = new[] { Prefab("EndingDebris") }; eb2.DebrisShip = new[] { Prefab("EndingShipDebris", "EndingObject") };
        eb2.Danger = new[] { Clip("Danger") }; eb2.Explosion = Clip("EndingExplosion");
        // Each part gets a Rigidbody with gravity off and a disabled collider; disabled colliders
        // stay out of the overlap tests until a script enables them.
        Transform Part(string name, bool sphere)
        {
            var t = Obj(name, ending);
            Add<Rigidbody>(t).useGravity = false;
            if (sphere) Add<SphereCollider>(t).enabled = false; else Add<BoxCollider>(t).enabled = false;
            return t;
        }
        eb2.move2 = Part("move2", false); eb2.move3 = Part("move3", false); eb2.move4 = Part("move4", false); eb2.move5 = Part("move5", false);
        eb2.gun2 = Part("gun2", false); eb2.gun3 = Part("gun3", false); eb2.gun4 = Part("gun4", false); eb2.gun5 = Part("gun5", false);
        eb2.shield2 = Part("shield2", true); eb2.shield3 = Part("shield3", true); eb2.shield4 = Part("shield4", true); eb2.shield5 = Part("shield5", true);
        eb2.rocket2 = Part("rocket2", false); eb2.rocket3 = Part("rocket3", false); eb2.rocket4 = Part("rocket4", false); eb2.rocket5 = Part("rocket5", false);
        eb2.bomb2 = Part("bomb2", false); eb2.bomb3 = Part("bomb3", false); eb2.bomb4 = Part("bomb4", false); eb2.bomb5 = Part("bomb5", false);
        gs.Ending = ending;

        Add<KongregateAPI>(Obj("KongregateAPI"));
    }
}
