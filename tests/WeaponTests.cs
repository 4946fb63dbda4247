/*
 * Drives weapons, upgrades, pick-ups and HUD counters through StartMission1 or the title screen,
 * using key presses, clicks and fighter enemies placed by Fighter. Most tests count sounds with
 * Played and live objects with Count, so they check timing and cleanup as well as the results.
 * Some tests build small scenes of bare objects to check how the upgrade pips, digits and
 * segmented bars map levels and counts onto active objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Gun, Bullet, SpecialWeaponScript with Rocket, Bomb and HomingMissile, the fire keys and buttons, upgrades, pick-ups and HUD icons.</summary>
public class WeaponTests : Mission
{
    [Fact]
    public void GunFiresByItselfOnlyWhileUnpausedAndBulletsDamageShieldThenHealth()
    {
        StartMission1();
        var gun = GameObject.Find("Gun").GetComponent<Gun>();
        Engine.Run(30);
        int shots = Played(gun.ShootSound);
        Engine.Run(180);
        // 180 frames are three seconds at 60 a second; 5 to 7 shots means about one shot every
        // half second.
        Assert.InRange(Played(gun.ShootSound) - shots, 5, 7);
        // An active power-up raises the rate to 7 to 9 shots in one second.
        SS.powerUpDuration = 1; shots = Played(gun.ShootSound); Engine.Run(60);
        Assert.InRange(Played(gun.ShootSound) - shots, 7, 9);
        // "c" pauses the game, and no shots follow for 120 frames; the second press unpauses
        // before the enemy is placed.
        Press("c"); shots = Played(gun.ShootSound); Engine.Run(120);
        Assert.Equal(shots, Played(gun.ShootSound));
        Press("c");
        var enemy = Fighter(4, 0);
        // Bullets wear the shield down first, while health stays full.
        Until(() => enemy.CURshield < enemy.MAXshield);
        Assert.Equal(enemy.MAXhealth, enemy.CURhealth);
        Engine.Run(60);
        Assert.True(enemy.CURhealth < enemy.MAXhealth);
        Assert.True(Count("Blood") > 0);
        // Spent bullets are removed, so no more than three remain at once.
        Assert.True(Count("Bullet") <= 3);
        // A shielded enemy takes no health damage for a full second of fire.
        enemy._mobShielded = true; float health = enemy.CURhealth; Engine.Run(60);
        Assert.Equal(health, enemy.CURhealth);
        gun._GunDegree = 90; Engine.Run(30);
        // With the gun angle set to 90, the newest active bullet's right vector points up.
        Assert.True(Engine.objects.Last(g => g.name == "Bullet" && g.activeInHierarchy).transform.right.y > 0.99f);
    }

    [Fact]
    public void RocketKeySpendsOneAndFiresMaxRocketsThatHitEnemies()
    {
        StartMission1();
        // 130 frames are waited so the rocket cooldown is ready before the key is pressed.
        Engine.Run(130);
        SS.MAXRockets = 3;
        var enemy = Fighter(6, 0);
        // One press spends one rocket, leaving 4, and starts the cooldown.
        Press("j");
        Assert.Equal(4, SW.RocketsAvailable);
        Assert.False(SW._COOLdownRDYrockets);
        Engine.Run(20);
        Assert.Equal(1, Played(SW.Launch));
        Assert.True(enemy.CURshield < enemy.MAXshield || enemy.CURhealth < enemy.MAXhealth);
        // A press during the cooldown spends nothing.
        Press("j");
        Assert.Equal(4, SW.RocketsAvailable);
        Engine.Run(200);
        Assert.True(SW._COOLdownRDYrockets);
        // After 200 frames the cooldown is ready again and every rocket and explosion has been
        // removed.
        Assert.Equal(0, Count("Rocket") + Count("Rocket2") + Count("Rocket3"));
        Assert.Equal(0, Count("NormalExplosion") + Count("AirExplosion"));
    }

    [Fact]
    public void BombKeyDropsMaxBombsThatFallTipAndDamageWhatTheyPass()
    {
        StartMission1();
        Engine.Run(130);
        SS.MAXBombs = 2;
        // The enemy is placed under the ship so the falling bombs pass it.
        var enemy = Fighter(0.5f, -3);
        Press("k");
        Assert.Equal(4, SW.BombsAvailable);
        Engine.Run(14);
        Assert.Equal(2, Count("Bomb"));
        var bomb = Engine.objects.First(g => g.name == "Bomb" && g.activeInHierarchy).transform;
        Assert.True(bomb.position.y < PC.Instance.transform.position.y - 0.2f);
        Engine.Run(40);
        Assert.True(enemy.CURshield < enemy.MAXshield);
        // The bomb turns until it points about straight down, between 260 and 280 degrees.
        Assert.InRange(bomb.eulerAngles.z, 260f, 280f);
        Until(() => { GS.GroundTrigger.gameObject.SetActive(true); return Count("GroundExplosion") > 0; }); // mission 1 hides the ground each frame
        Engine.Run(40);
        // Ground explosions are removed within 40 frames.
        Assert.Equal(0, Count("GroundExplosion"));
    }

    [Fact]
    public void AirStrikeLaunchesARocketEachSecondUntilThirtyHaveGone()
    {
        StartMission1();
        // One press spends one air strike, leaving 2, and plays the alarm once.
        Press("l");
        Assert.Equal(2, SW.AirStrikeAvailable);
        Assert.Equal(1, Played(SW.Alarm));
        Engine.Run(70);
        Assert.True(Count("AirSupportRocket") >= 1);
        // A second press while the strike is running spends nothing.
        Press("l");
        Assert.Equal(2, SW.AirStrikeAvailable);
        Engine.Run(60 * 32);
        Assert.False(SW._airSupport);
        // After 32 seconds the strike has ended with its counter at 31.
        Assert.Equal(31, SW.counter);
    }

    [Fact]
    public void TheAirStrikeButtonFiresAgainAfterItsCooldown()
    {
        StartMission1();
        var button = GameObject.Find("AirStrikeButton").transform;
        ClickOn(button); Engine.Run(1);
        Assert.Equal(2, SW.AirStrikeAvailable);
        Engine.Run(60 * 11);
        // Eleven seconds later the button is usable again and spends a second strike.
        ClickOn(button); Engine.Run(1);
        Assert.Equal(1, SW.AirStrikeAvailable);
    }

    [Fact]
    public void CooldownsLightTheButtonsAndLevelsSetTheSpecs()
    {
        StartMission1();
        Engine.Run(130);
        var rocketButton = GameObject.Find("RocketButton").GetComponent<Buttons>();
        // The button light is on once the cooldown is ready and stock remains, off right after a
        // click, and off when stock is zero.
        Assert.True(rocketButton.Light.gameObject.activeSelf);
        Engine.Run(30);
        ClickOn(rocketButton.transform); Engine.Run(1);
        Assert.Equal(4, SW.RocketsAvailable);
        Assert.False(rocketButton.Light.gameObject.activeSelf);
        Engine.Run(130);
        Assert.True(SW._COOLdownRDYrockets);
        Assert.True(rocketButton.Light.gameObject.activeSelf);
        SW.RocketsAvailable = 0; Engine.Run(1);
        Assert.False(rocketButton.Light.gameObject.activeSelf);
        SS.shieldLevel = 3; SS.GunLevel = 4; Engine.Run(1);
        // Shield level 3 gives a regeneration of 0.07 and a MAXShield of 150; gun level 4 gives a
        // side gun rate of 0.06 and a MAXPowerUpDuration of 2.5.
        Assert.Equal((0.07f, 150f), (SS.shieldRegeneration, PH.MAXShield));
        Assert.Equal((0.06f, 2.5f), (SS.MAXfireSpeedSideGun, SS.MAXPowerUpDuration));
    }

    [Fact]
    public void HomingMissileTurnsOntoTheEnemyOrReportsTheLostTarget()
    {
        StartMission1();
        Object.Instantiate(SW.HomingMissle, PC.Instance.transform.position, Quaternion.identity);
        // With no target assigned, the missile plays TargetLost within 10 frames and is gone
        // within another 180.
        Engine.Run(10);
        Assert.Equal(1, Played(SW.TargetLost));
        Engine.Run(180);
        Assert.Equal(0, Count("HomingMissile"));
        var enemy = Fighter(3, 4);
        // Assigning the enemy as the target makes the next missile home in and hit its shield.
        SW.enemy = enemy.transform;
        Object.Instantiate(SW.HomingMissle, PC.Instance.transform.position, Quaternion.identity);
        Engine.Run(170);
        Assert.True(enemy.CURshield < enemy.MAXshield);
        Assert.Equal(0, Count("HomingMissile") + Count("NormalExplosion"));
        Assert.True(SW._COOLdownRDYrockets);
    }

    [Fact]
    public void UpgradeButtonsSpendPointsRotateThePreviewAndShowTheLevels()
    {
        Title();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(5);
        PH.PointsToSpend = 1; Engine.Run(60);
        var gun = GameObject.Find("GunUpgrade").GetComponent<UpgradeButtons>();
        // The light may need up to 30 more frames to come on, so the check keeps running single
        // frames until it does.
        Assert.True(gun.Light.gameObject.activeSelf || Enumerable.Range(0, 30).Any(_ => { Engine.Run(1); return gun.Light.gameObject.activeSelf; }));
        float duration = SS.powerUpDuration;
        ClickOn(gun.transform); Engine.Run(1);
        Assert.Equal((2, 0), (SS.GunLevel, PH.PointsToSpend));
        Assert.Equal(2, PlayerPrefs.GetInt("Guns"));
        // Clicking the shield upgrade with no points left leaves it at level 1.
        ClickOn(GameObject.Find("ShieldUpgrade").transform);
        Assert.Equal(1, SS.shieldLevel);
        var left = Camera.main.WorldToScreenPoint(GameObject.Find("RotateLeft").transform.position);
        Engine.SetMouse(left.x, left.y); Engine.SetMouseButton(0, true); Engine.Run(10);
        // Holding RotateLeft for 10 frames sets rotateShip to 20, and releasing it keeps that
        // value.
        Assert.Equal(20, GS.rotateShip);
        Engine.SetMouseButton(0, false); Engine.Run(10);
        Assert.Equal(20, GS.rotateShip);

        Transform[] pips = null; GameObject[] digits = null;
        Engine.Build(() =>
        {
            var armor = new GameObject("Armor").AddComponent<ArmorLevel>();
            pips = Enumerable.Range(0, 20).Select(i => new GameObject("pip" + i).transform).ToArray();
            (armor.move2, armor.move3, armor.move4, armor.move5) = (pips[0], pips[1], pips[2], pips[3]);
            (armor.gun2, armor.gun3, armor.gun4, armor.gun5) = (pips[4], pips[5], pips[6], pips[7]);
            (armor.shield2, armor.shield3, armor.shield4, armor.shield5) = (pips[8], pips[9], pips[10], pips[11]);
            (armor.rocket2, armor.rocket3, armor.rocket4, armor.rocket5) = (pips[12], pips[13], pips[14], pips[15]);
            (armor.bomb2, armor.bomb3, armor.bomb4, armor.bomb5) = (pips[16], pips[17], pips[18], pips[19]);
            // Each upgrade has four pips for levels 2 to 5; the digits 1 to 5 show the gun level
            // because of the _buttonGun flag.
            var n = new GameObject("Numbers").AddComponent<numbers>();
            n._buttonGun = true;
            digits = Enumerable.Range(1, 5).Select(i => new GameObject("n" + i)).ToArray();
            (n._1, n._2, n._3, n._4, n._5) = (digits[0], digits[1], digits[2], digits[3], digits[4]);
        });
        SS.MAXBombs = 4; Engine.Run(2);
        // Gun level 2 lights only the first gun pip; 4 max bombs light the pips for bomb levels 2,
        // 3 and 4.
        Assert.Equal(new[] { true, false, false, false }, pips.Skip(4).Take(4).Select(p => p.gameObject.activeSelf));
        Assert.Equal(new[] { true, true, true, false }, pips.Skip(16).Select(p => p.gameObject.activeSelf));
        Assert.Equal(new[] { false, true, false, false, false }, digits.Select(d => d.activeSelf));
    }

    [Fact]
    public void PickupsDriftAndApplyEachFlagOnThePlayer()
    {
        StartMission1();
        PowerUps Drop(float x, System.Action<PowerUps> flags)
        {
            PowerUps p = null;
            Engine.Build(() =>
            {
                var go = new GameObject("Pickup");
                go.transform.position = PC.Instance.transform.position + new Vector3(x, 0, 0);
                go.AddComponent<BoxCollider>();
                p = go.AddComponent<PowerUps>();
                p._money = true; flags(p);
            });
            return p;
        }
        // The far pickup drifts one unit a second and is removed before 620 frames have passed.
        var far = Drop(10, p => p.moveSpeed = 1);
        Engine.Run(60);
        Assert.Equal(PC.Instance.transform.position.x + 11, far.transform.position.x, 1);
        Engine.Run(560);
        Assert.True(far == null);
        SW.RocketsAvailable = 5; SW.BombsAvailable = 2; PH.CURHealth = 20; PH.CURShield = 10;
        Drop(0, p => { p._powerUpSpeed = p._twoGunsExtra = p._healthUp = p._SlowTime = p._shieldUp = p._rocketUp = p._bombUp = true; });
        Engine.Run(1);
        // With every flag set, rockets stay at 5 while bombs go from 2 to 3.
        Assert.Equal((5, 3), (SW.RocketsAvailable, SW.BombsAvailable));
        // Health and shield each gain 50, taking health from 20 to 70 and shield from 10 to 60.
        Assert.Equal(70f, PH.CURHealth);
        Assert.InRange(PH.CURShield, 60f, 60.1f);
        Assert.Equal(1, PH.coins);
        Assert.InRange(SS.slowDownTimeDuration, 2.9f, 3f);
        Assert.InRange(SS.shieldDuration, 4.9f, 5f);
        Assert.InRange(SS.powerUpDuration, SS.MAXPowerUpDuration - 0.1f, SS.MAXPowerUpDuration);
        Assert.True(SS.bonusGunDuration > 0);
        // A power-down pickup ends both the power-up and the bonus guns.
        Drop(0, p => p._powerDownSpeed = true);
        Engine.Run(1);
        Assert.True(SS.powerUpDuration <= 0 && SS.bonusGunDuration <= 0);
    }

    [Fact]
    public void HudIconsFollowTheStockAndShipHealthSegmentsTheCounts()
    {
        StartMission1();
        PH.Lives = 3; SW.AirStrikeAvailable = 1; SW.BombsAvailable = 7; Engine.Run(1);
        var hud = GS.OnScreenHud.GetComponent<OnScreenHud>();
        // Three lives show the first three of five icons, and one air strike shows one of three.
        Assert.Equal(new[] { true, true, true, false, false }, new[] { hud.Lives1, hud.Lives2, hud.Lives3, hud.Lives4, hud.Lives5 }.Select(t => t.gameObject.activeSelf));
        Assert.Equal(new[] { true, false, false }, new[] { hud.AirStrike1, hud.AirStrike2, hud.AirStrike3 }.Select(t => t.gameObject.activeSelf));
        // Seven bombs still light the fifth bomb icon.
        Assert.True(hud.Bombs5.gameObject.activeSelf);

        ShipHealth bars = null;
        Engine.Build(() =>
        {
            bars = new GameObject("Bars").AddComponent<ShipHealth>();
            var t = Enumerable.Range(0, 9).Select(i => new GameObject("seg" + i).transform).ToArray();
            (bars.Healthbar1, bars.Healthbar2, bars.Healthbar3, bars.Healthbar4) = (t[0], t[1], t[2], t[3]);
            (bars.Shieldbar1, bars.Shieldbar2, bars.Shieldbar3, bars.Shieldbar4) = (t[4], t[5], t[6], t[7]);
            bars.Shield = t[8];
            bars.MAXhealth = bars.CURhealth = bars.MAXshield = bars.CURshield = 4;
        });
        // Half of 4 health lights two of the four health segments, and no shield hides the first
        // shield segment.
        bars.CURhealth = 2; bars.CURshield = 0; Engine.Run(1);
        Assert.Equal(new[] { true, true, false, false }, new[] { bars.Healthbar1, bars.Healthbar2, bars.Healthbar3, bars.Healthbar4 }.Select(t => t.gameObject.activeSelf));
        Assert.False(bars.Shieldbar1.gameObject.activeSelf);
        // Health of zero destroys the bars object.
        bars.CURhealth = 0; Engine.Run(1);
        Assert.True(bars == null);
    }
}

