/*
 * Checks the player ship end to end by driving the engine frame by frame with fake keys, mouse
 * input and clicks, then reading positions and fields on PC, PH, SS, GS, the follow component and
 * an advanced movement ship. Each test starts from StartMission1 or a hand-built scene, so no test
 * depends on another's leftover state. The Ship and Follow shortcuts re-read the scene on every
 * access, so they see whatever object the current test has built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>PC, PlayerHealth, ShipSettings, ObjectFollowMouseClick and eXadvancedMovementShip.</summary>
public class ShipTests : Mission
{
    static Transform Ship => PC.Instance.transform;
    static ObjectFollowMouseClick Follow => GS.GetComponent<ObjectFollowMouseClick>();

    [Fact]
    public void KeysMoveAndTiltTheShipAndTheTiltEasesBack()
    {
        StartMission1();
        // The step is the per-frame move at 60 frames a second; with a moveSpeed of 5 it is 0.2,
        // so 30 frames of "d" should move the ship 6 units.
        float x = Ship.position.x, step = SS.moveSpeed * 2.4f / 60;
        Engine.SetKey("d", true); Engine.Run(30);
        Assert.Equal(x + 30 * step, Ship.position.x, 3);
        Assert.InRange(Follow.ShipRotation, -10.5f, -9.5f);
        // A negative tilt shows up in eulerAngles as an angle just under 360 (a tilt of -10 reads
        // as 350), so 360 is subtracted before comparing.
        Assert.Equal(Follow.ShipRotation, GS.Ship.rotation.eulerAngles.z - 360, 1);
        // The two warm-up frames let vertical movement begin, so the single frame measured next
        // gives the steady vertical step of 0.8 times the horizontal one.
        Engine.SetKey("w", true); Engine.Run(2);
        float y = Ship.position.y; Engine.Run(1);
        Assert.Equal(step * 0.8f, Ship.position.y - y, 3);
        // After both keys are released, 30 frames are enough for tilt and stall to ease back to
        // within 0.6 of level.
        Engine.SetKey("d", false); Engine.SetKey("w", false); Engine.Run(30);
        Assert.InRange(Follow.ShipRotation, -0.6f, 0.6f);
        Assert.InRange(Follow.ShipStall, -0.6f, 0.6f);
    }

    [Fact]
    public void HoldingTheMouseOnTheGMFliesTheShipToThePointerUntilReleased()
    {
        StartMission1();
        Engine.Run(30);
        var target = Camera.main.WorldToScreenPoint(new Vector3(4, 3, 0));
        Engine.SetMouse(target.x, target.y);
        Engine.SetMouseButton(0, true); Engine.Run(120);
        // The ship is expected to stop about one unit short of the pointer, not on it.
        Assert.InRange(Vector3.Distance(Ship.position, new Vector3(4, 3, 0)), 0.9f, 1.1f);
        // The pointer is moved away before the button is released, so an unchanged position
        // afterwards shows that the release stopped the flight, not that the ship had already
        // reached the pointer.
        Engine.SetMouse(0, 0);
        Engine.SetMouseButton(0, false); Engine.Run(2);
        // Two frames let the release take effect before the resting position is sampled.
        var stopped = Ship.position; Engine.Run(30);
        Assert.Equal(stopped, Ship.position);
        Assert.False(Follow._clickedOn);
    }

    [Fact]
    public void AxesMoveTheParentOfAnAdvancedShipAndTheTiltEasesBack()
    {
        eXadvancedMovementShip ship = null;
        Engine.Build(() =>
        {
            var parent = new GameObject("Parent");
            var s = new GameObject("Ship") { tag = "Player" };
            s.transform.parent = parent.transform;
            // Disabling ShipSettings keeps it from updating, so it only supplies moveSpeed.
            s.AddComponent<ShipSettings>().enabled = false;
            s.GetComponent<ShipSettings>().moveSpeed = 3;
            s.AddComponent<CharacterController>();
            ship = s.AddComponent<eXadvancedMovementShip>();
        });
        Engine.SetKey("right", true); Engine.SetKey("w", true); Engine.Run(30);
        // The movement goes to the parent transform, not to the ship itself.
        Assert.True(ship.transform.parent.position.x > 1 && ship.transform.parent.position.y > 1);
        Assert.True(ship.ShipRotation < -10 && ship.ShipStall > 4);
        Engine.SetKey("right", false); Engine.SetKey("w", false); Engine.Run(60);
        Assert.InRange(ship.ShipRotation, -0.6f, 0.6f);
        Assert.InRange(ship.ShipStall, -0.6f, 0.6f);
        // Five more frames with no input and an unchanged parent position show that no drift is
        // left once the tilt has eased back.
        float x = ship.transform.parent.position.x; Engine.Run(5);
        Assert.Equal(x, ship.transform.parent.position.x);
    }

    [Fact]
    public void DamageIsClampedTheShieldRegeneratesAndTheScreenEdgesHurt()
    {
        StartMission1();
        // Out-of-range adjustments are clamped: removing 500 shield leaves 0, and adding 500
        // health stops at 100.
        PH.AddjustCurrentShield(-500); PH.AddjustCurrentHealth(500);
        Assert.Equal((0f, 100f), (PH.CURShield, PH.CURHealth));
        PH.CURShield = 50; PH.CURHealth = 50; Engine.Run(10);
        Assert.Equal(50 + 10 * SS.shieldRegeneration, PH.CURShield, 3);
        // The health bar's x scale is the health ratio, 50 of 100 giving 0.5.
        Assert.Equal(0.5f, PH.healthBar.localScale.x, 3);
        SS.shieldDuration = 5; Engine.Run(1);
        Assert.True(PH.Immunity.gameObject.activeSelf && PH._immuneToDmg);
        // The shield duration is cleared so that the edge damage below is not blocked by immunity.
        SS.shieldDuration = 0; Engine.Run(2);
        Engine.SetKey("right", true);
        Until(() => Shows("Out of bounds!"));
        Engine.SetKey("right", false);
        float health = PH.CURHealth, shield = PH.CURShield;
        Engine.Run(5);
        // Five frames outside the screen edge are expected to cost exactly 10 health and also some
        // shield.
        Assert.Equal(health - 10, PH.CURHealth, 3);
        Assert.True(PH.CURShield < shield);
        Engine.SetKey("left", true); Engine.Run(10);
        Assert.False(Shows("Out of bounds!"));
    }

    [Fact]
    public void DeathCostsALifeTheShopSellsAndContinueResumes()
    {
        StartMission1();
        PH.coins = 100; SW.RocketsAvailable = 2;
        // Setting health to zero and running two frames costs one life, counts one destroyed ship
        // and pauses time for the shop.
        PH.CURHealth = 0; Engine.Run(2);
        Assert.Equal((4, 1), (PH.Lives, PH.shipsDestroyed));
        Assert.Equal(0, Time.timeScale);
        Click("Life - 60 coins"); Click("Air Support - 30 coins"); Click("Rockets- 5 coins");
        Assert.Equal((5, 3, 3, 35), (PH.Lives, SW.AirStrikeAvailable, SW.RocketsAvailable, PH.coins));
        Click("Continue"); Engine.Run(1);
        Assert.Equal((100f, 100f, false), (PH.CURHealth, PH.CURShield, PH._respawn));
        Assert.Equal(1, Time.timeScale);
        // After Continue, the ship's first child is hidden within 8 frames and shown again 60
        // frames later.
        Engine.Run(8);
        Assert.False(GS.Ship.GetChild(0).gameObject.activeSelf);
        Engine.Run(60);
        Assert.True(GS.Ship.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void LosingTheLastLifeExplodesTheShipOnceAndMissionFailedParksTheGame()
    {
        StartMission1();
        PH.Lives = 1; PH.CURHealth = 0; Engine.Run(5);
        Assert.Equal(0, PH.Lives);
        // Five frames at zero health still spawn exactly one debris object, so the explosion is
        // not repeated on every frame.
        Assert.Equal(1, Count("ShipDebris"));
        Click("MissionFailed"); Engine.Run(1);
        // Clicking MissionFailed sets the stage to -1, pauses the game, gives back one life and
        // clears every enemy.
        Assert.Equal((-1, true, 1), (GS._Stage, GS._pauseGame, PH.Lives));
        Assert.False(GS._missionInProgress);
        Assert.Empty(Tagged("Enemy"));
        Engine.Run(2);
        Assert.Equal((100f, false), (PH.CURHealth, PH._respawn));
    }

    [Fact]
    public void ExperienceLevelsUpAndTheSaveIsReadBackAtTheNextStart()
    {
        // A fresh start writes level 1, a MAXexp of 100 and movement 1 into PlayerPrefs.
        Restart();
        Assert.Equal((1, 100f), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetFloat("MAXexp")));
        Assert.Equal(1, PlayerPrefs.GetInt("Movement"));
        PH.AddjustCurrentExperience(100);
        // 100 experience at level 1 levels the ship up: one point to spend, experience reset to 0
        // and the next threshold raised from 100 to 130.
        Assert.Equal((2, 1, 0f, 130f), (PH.Level, PH.PointsToSpend, PH.CURExp, PH.MAXExp));
        PH.coins = 7; PH.killCounter = 3; PH.TotalCoins = 9; PH.CURExp = 12; PH.shipsDestroyed = 4;
        // One frame lets the changed values be saved, so the next Restart can read them back.
        Engine.Run(1);
        Restart();
        Assert.Equal((2, 1, 12f, 130f), (PH.Level, PH.PointsToSpend, PH.CURExp, PH.MAXExp));
        Assert.Equal((7, 3, 9, 4), (PH.coins, PH.killCounter, PH.TotalCoins, PH.shipsDestroyed));
    }

    [Fact]
    public void PowerUpTimersCountDownAndSlowTimeSlowsTheGame()
    {
        StartMission1();
        SS.powerUpDuration = 0.5f; SS.bonusGunDuration = 0.5f; SS.slowDownTimeDuration = 1;
        Engine.Run(10);
        Assert.True(SS.BonusGuns.gameObject.activeSelf);
        Assert.Equal(SS.powerUpDuration, SS.PowerUpDuration.localScale.x, 3);
        // While slow time is active, the time scale is the difficulty divided by 1.6; a difficulty
        // of 1 gives 0.625.
        Assert.Equal(1 / 1.6f * PH.Difficulty, Time.timeScale, 3);
        Assert.True(GS.GetComponent<AudioSource>().pitch < 1);
        // 150 frames use up all three timers, which end below zero, and the time scale returns to
        // the plain difficulty.
        Engine.Run(150);
        Assert.False(SS.BonusGuns.gameObject.activeSelf);
        Assert.True(SS.powerUpDuration < 0 && SS.slowDownTimeDuration < 0);
        Assert.Equal(PH.Difficulty, Time.timeScale, 3);
    }

    [Fact]
    public void LowHealthPlaysTheDamageSoundOnceAndSmokes()
    {
        StartMission1();
        var source = SW.GetComponent<AudioSource>();
        PH.CURHealth = 40; Engine.Run(5);
        // Five frames at low health play the damage sound once, not once per frame.
        Assert.Single(source.played, c => c == SW.ShipDamaged);
        Assert.True(PH.Smoke.GetComponent<ParticleEmitter>().emit);
        // Raising health above the threshold stops the smoke and re-arms the sound, so the next
        // drop plays it a second time.
        PH.CURHealth = 80; Engine.Run(1);
        Assert.False(PH.Smoke.GetComponent<ParticleEmitter>().emit);
        PH.CURHealth = 40; Engine.Run(1);
        Assert.Equal(2, source.played.Count(c => c == SW.ShipDamaged));
    }
}
