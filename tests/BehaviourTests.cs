/*
 * Builds a bare scene for each small behaviour, sets its public fields, steps the engine a counted
 * number of frames, and then checks the resulting rotation, position, scale, mesh, sound or
 * removal. Bare and Make create the objects, optionally under a parent, and Same compares
 * rotations by where they point. Timing checks assume 60 steps to the second, so Engine.Run(60)
 * stands for one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The small behaviours that animate, place or remove objects, each on a bare scene built here.</summary>
public class BehaviourTests : Play
{
    /// <summary>
    /// Creates an empty object and hangs it under parent; with no parent it stays at the root of
    /// the scene.
    /// </summary>
    static Transform Bare(string name, Transform parent = null)
    {
        var t = new GameObject(name).transform;
        t.parent = parent;
        return t;
    }
    /// <summary>
    /// Adds T to a fresh object from Bare and returns the component, so a test can set its fields
    /// before the next step runs it.
    /// </summary>
    static T Make<T>(string name, Transform parent = null) where T : Component, new() => Bare(name, parent).gameObject.AddComponent<T>();
    /// <summary>
    /// Two rotations count as equal when they send both forward and up to nearly the same vectors,
    /// with the summed distance under 0.01. This also treats q and -q, which are the same rotation,
    /// as equal, where comparing components would not.
    /// </summary>
    static void Same(Quaternion expected, Quaternion actual) =>
        Assert.True((expected * Vector3.forward - actual * Vector3.forward).magnitude + (expected * Vector3.up - actual * Vector3.up).magnitude < 0.01f,
            $"expected {expected}, was {actual}");

    [Fact]
    public void AnimationsLoopTheirNamedClipAtTheirSpeed()
    {
        var fly = Make<Animation>("Fly"); var speed = fly.gameObject.AddComponent<AnimationSpeed>();
        var walk = Make<Animation>("Walk"); var test = walk.gameObject.AddComponent<AnimationTest>();
        // The Idle behaviour gets an empty clip name, and the last check only expects a nameless
        // clip to be playing.
        var idle = Make<Animation>("Idle"); idle.gameObject.AddComponent<AnimationSpeed>().animationname = "";
        speed.animationname = "fly"; speed._animationSpeed = 2;
        test.animationname = "walk"; test._animationSpeed = 0.5f;
        // Two steps let each behaviour start its clip and set its speed and wrap mode; fly is also
        // expected to set the Animation's own wrap mode to Loop, walk only its clip's.
        Engine.Run(2);
        Assert.Equal((true, 2f, WrapMode.Loop, WrapMode.Loop), (fly.IsPlaying("fly"), fly["fly"].speed, fly["fly"].wrapMode, fly.wrapMode));
        Assert.Equal((true, 0.5f, WrapMode.Loop), (walk.IsPlaying("walk"), walk["walk"].speed, walk["walk"].wrapMode));
        Assert.True(idle.IsPlaying(null));
    }

    [Fact]
    public void RotatorsHoldTurnAndSwayTheirAngles()
    {
        var spin = Make<RotateParent>("Spinner");
        spin.rotateSpeed = 90; spin.Child = Bare("Moon", spin.transform); spin.childY = 30;
        var keep = Make<DontRotate>("Flag", spin.transform); keep.a = 10;
        var sky = Make<rotateSkybox>("Sky"); sky.rotationspeed_y = 45;
        var sway = Make<RandomSpawningPointPosition>("SpawnPoint");
        sway.transform.position = new Vector3(18, 1, 0);
        // Sixty steps make one second. The spinner at 90 degrees a second reaches z 90 and the sky
        // at 45 reaches y 45. The moon holds a world yaw of 30, and the flag, though its parent
        // spins, holds a world pitch of 10.
        Engine.Run(60);
        Same(Quaternion.Euler(0, 0, 90), spin.transform.rotation);
        Same(Quaternion.Euler(0, 30, 0), spin.Child.rotation);
        Same(Quaternion.Euler(10, 0, 0), keep.transform.rotation);
        Same(Quaternion.Euler(0, 45, 0), sky.transform.rotation);
        // The sway angle is expected within -20 to 19 after a second and within -10 to 9 two steps
        // later, turning the spawn point only about z and never moving it.
        Assert.InRange(sway.objectRotation, -20, 19);
        Engine.Run(2);
        Assert.InRange(sway.objectRotation, -10, 9);
        Same(Quaternion.Euler(0, 0, sway.objectRotation), sway.transform.rotation);
        Assert.Equal(new Vector3(18, 1, 0), sway.transform.position);
    }

    [Fact]
    public void TheTimeScale0RotatorTurnsFromOnGuiWhileTimeStandsStill()
    {
        var front = Make<RotateObjectTimeScale0>("Front"); front._rotateFront = true;
        var back = Make<RotateObjectTimeScale0>("Back"); back._rotateBack = true;
        // With timeScale at 0 the turn cannot come from scaled time; 31 steps are expected to give
        // 30 degrees, about +x for front and -x for back.
        Time.timeScale = 0;
        Engine.Run(31);
        Same(Quaternion.Euler(30, 0, 0), front.transform.rotation);
        Same(Quaternion.Euler(-30, 0, 0), back.transform.rotation);
    }

    [Fact]
    public void TheIdleFloatRisesThenSinksEachCycleAndTurnsItsChild()
    {
        var ship = Make<ShipIdleFloat>("Ship");
        // With moveSpeed 1 and floatSpeedSwitch 1 the ship is expected at height 1 after one
        // second and back at 0 after the next.
        ship.moveSpeed = 1; ship.floatSpeedSwitch = 1; ship.rotationSpeed = 10; ship._rotateFloatOnWater = true;
        var model = Bare("Model", ship.transform);
        Engine.Run(60);
        Assert.InRange(ship.transform.position.y, 0.95f, 1.05f);
        // The model's roll sign follows the ship's _rotate flag, +10 when set and -10 otherwise,
        // on top of a fixed yaw of 180.
        Same(Quaternion.Euler(0, 180, ship._rotate ? 10 : -10), model.rotation);
        Engine.Run(60);
        Assert.InRange(ship.transform.position.y, -0.05f, 0.05f);
    }

    [Fact]
    public void MeshesAreDrawnFromTheListAndDebrisRemovesItsParentAfter4Seconds()
    {
        // Both meshes are fresh, so the Contains checks only prove that a mesh from the list was
        // assigned, not which one.
        Mesh[] meshes = { new Mesh(), new Mesh() };
        var picked = Make<RandomMesh>("Rock"); picked.gameObject.AddComponent<MeshFilter>(); picked.meshes = meshes;
        var holder = Bare("Holder");
        holder.position = new Vector3(3, 4, 5);
        // The holder sits at z 5, yet the roid is expected at z 0 with its x and y kept, and after
        // a second at 20 degrees on each axis.
        var roid = Make<ObjectRandomRotation>("Roid", holder); roid.mainMesh = meshes[0];
        var wreck = Bare("Wreck");
        var piece = Make<ObjectRandomRotation>("Piece", wreck); piece.gameObject.AddComponent<MeshFilter>(); piece.meshes = meshes; piece._debris = true;
        Engine.Run(60);
        Assert.Contains(picked.GetComponent<MeshFilter>().mesh, meshes);
        Assert.Contains(piece.GetComponent<MeshFilter>().mesh, meshes);
        Assert.Equal(new Vector3(3, 4, 0), roid.transform.position);
        Same(Quaternion.Euler(20, 20, 20), roid.transform.rotation);
        // At 230 steps, about 3.83 seconds, the wreck still exists; at 250, about 4.17, both wreck
        // and piece are gone. These checks rely on destroyed objects comparing equal to null.
        Engine.Run(170);
        Assert.True(wreck != null);
        Engine.Run(20);
        Assert.True(wreck == null && piece == null);
    }

    [Fact]
    public void EffectsTurnToThePlayerOrFadeTowardTheCameraAndGrowToTheirMaximum()
    {
        // Moving the player to (12,0,0) gives the flash at (10,4,0) a target down and to the
        // right.
        var player = Stage().transform;
        player.position = new Vector3(12, 0, 0);
        var fx = Make<LookAtPlayer>("Flash"); fx._scale = true; fx.scaleSpeed = 2; fx.MAXscale = 1;
        fx.transform.position = new Vector3(10, 4, 0);
        var glow = Make<LookAtPlayer>("Glow"); glow._lookAtCamera = true; glow.gameObject.AddComponent<Renderer>();
        glow.transform.position = new Vector3(3, 0, 0);
        Engine.Run(10);
        // After ten steps the flash must face the player to within 0.001.
        Assert.True((fx.transform.forward - (player.position - fx.transform.position).normalized).magnitude < 0.001f);
        // The expected facing (-3,0,-10) is the direction from the glow at (3,0,0) to the point
        // (0,0,-10). After ten steps its alpha is expected at 0.9, and its scale stays 1 because
        // _scale is off.
        Assert.True((glow.transform.forward - new Vector3(-3, 0, -10).normalized).magnitude < 0.001f);
        Assert.Equal(0.9f, glow.GetComponent<Renderer>().material.color.a, 3);
        Assert.Equal(new Vector3(1, 1, 1), glow.transform.localScale);
        Engine.Run(60);
        // With MAXscale 1, growth is expected to stop at 1, allowing at most 0.04 of overshoot.
        Assert.InRange(fx.transform.localScale.x, 1f, 1.04f);
    }

    [Fact]
    public void BarsKeepTheirPlaceAndFollowThePlayersHeight()
    {
        var player = Stage().transform;
        var enemy = Bare("Enemy");
        var bar = Make<VitalBarStayInPlace>("Bar", enemy);
        var beam = Make<SamePosYasPlayer>("Beam", enemy);
        // Positions are set after both components exist but before the single step that applies
        // them.
        enemy.position = new Vector3(15, -3, 4);
        player.position = new Vector3(2, 5, 0);
        Engine.Run(1);
        // The bar is expected at (6,7,0) wherever its parent is. The beam takes the enemy's x of
        // 15, the player's y of 5, and z 0.
        Assert.Equal((new Vector3(6, 7, 0), new Vector3(15, 5, 0)), (bar.transform.position, beam.transform.position));
    }

    [Fact]
    public void DebrisRisesStopsAndFallsOnTheGamePlane()
    {
        var parent = Bare("Engine");
        var smoke = Make<Debris>("Smoke", parent); smoke.timerGravity = 5; smoke.rotationSpeed = 90;
        // Half a second in, the parent has risen to about 1.2. After a full second it is back near
        // 0 and pushed to z about 5, while the smoke stays on z 0 and, at 90 degrees a second,
        // shows a roll of -90 with a pitch of 180.
        Engine.Run(30);
        Assert.InRange(parent.position.y, 1.1f, 1.3f);
        Engine.Run(30);
        Assert.InRange(parent.position.y, -0.1f, 0.1f);
        Assert.InRange(parent.position.z, 4.9f, 5.1f);
        Assert.Equal(0, smoke.transform.position.z, 4);
        Same(Quaternion.Euler(180, 0, -90), smoke.transform.rotation);
    }

    [Fact]
    public void TimedMovesPauseBetweenSeconds2And10AndRemoveTheirParent()
    {
        var parent = Bare("Train");
        var move = Make<MoveLeft>("Wagon", parent); move.gameObject.AddComponent<Renderer>();
        // At speed 2 the wagon moves for two seconds, reaching x about -4, and holds there from
        // second 2 to second 10. It is moving again by 11.5 seconds, and once it and its parent
        // are removed its second counter reads 12, one past destroyTimer.
        move.MoveSpeed = 2; move._timedMoveStop = true; move.destroyTimer = 11;
        Engine.Run(60 * 5);
        Assert.InRange(parent.position.x, -4.2f, -3.9f);
        Engine.Run(60 * 5);
        Assert.InRange(parent.position.x, -4.2f, -3.9f);
        Engine.Run(90);
        Assert.True(parent.position.x < -4.2f);
        Until(() => parent == null);
        Assert.Equal(12, move.second);
    }

    [Fact]
    public void TimersRemoveOrHideTheirObject()
    {
        var gone = Make<DestroyObject>("Flash"); gone.destroyTimer = 1;
        var hidden = Make<SetActiveFalse>("Spark"); hidden.destroyTimer = 1;
        // At 55 steps, under the one-second timers, both objects are untouched; by 65 the
        // destroyer's object is gone and the other is only deactivated.
        Engine.Run(55);
        Assert.True(gone != null && hidden.gameObject.activeSelf);
        Engine.Run(10);
        Assert.True(gone == null && hidden != null && !hidden.gameObject.activeSelf);
    }

    [Fact]
    public void FootStepsSoundEachIntervalWhileTheSourceIsSilentAndCanShakeTheGround()
    {
        Stage();
        AudioClip step = new AudioClip();
        // A nextFoot of 0.5 over 119 steps, just under two seconds, is expected to give four steps
        // on the silent source.
        var feet = Make<FootSteps>("Feet"); feet.footstepsActive = new[] { step }; feet.nextFoot = 0.5f; feet._groundShake = true;
        var source = feet.gameObject.AddComponent<AudioSource>();
        var quiet = Make<FootSteps>("Quiet"); quiet.footstepsActive = new[] { step }; quiet.nextFoot = 0.5f;
        // This source is already playing, so no footstep may be started on it.
        var busy = quiet.gameObject.AddComponent<AudioSource>();
        busy.Play();
        Engine.Run(119);
        Assert.Equal(4, source.played.Count(c => c == step));
        Assert.Equal(0, busy.played.Count(c => c == step));
        // The ground shake from the first feet is expected to leave the main camera's orthographic
        // size at 6.9.
        Assert.Equal(6.9f, Camera.main.orthographicSize);
    }

    [Fact]
    public void BonesFreezeTheirBodyAndTheMouseTurnsThemWithinLimits()
    {
        Stage();
        var head = Make<HeadLookPlayer>("Head"); var headBody = head.gameObject.AddComponent<Rigidbody>();
        var bone = Make<MouseLookBones>("Spine"); var boneBody = bone.gameObject.AddComponent<Rigidbody>();
        headBody.useGravity = boneBody.useGravity = false;
        Engine.Run(1);
        // One step is enough for both components to freeze their bodies' rotation.
        Assert.True(headBody.freezeRotation && boneBody.freezeRotation);
        // Moving the mouse 2 units up turns the bone 3 degrees about z, 1.5 per unit. Jumping to
        // 100 stops at the 60-degree limit, and the field of view narrows from 60 on the next
        // step. After ScopeSens, a 2-unit move turns only 1.5 degrees.
        Engine.SetMouse(10, 0); Engine.Step();
        Engine.SetMouse(10, 2); Engine.Step();
        Same(Quaternion.Euler(-15, 0, 3), bone.transform.localRotation);
        Assert.Equal(60f, Camera.main.fieldOfView);
        Engine.SetMouse(10, 100); Engine.Step();
        Same(Quaternion.Euler(-15, 0, 60), bone.transform.localRotation);
        Engine.Step();
        Assert.True(Camera.main.fieldOfView < 60);
        bone.SendMessage("ScopeSens");
        Engine.SetMouse(10, 98); Engine.Step();
        Same(Quaternion.Euler(-15, 0, 58.5f), bone.transform.localRotation);
    }

    [Fact]
    public void AReleasedClickAfterTheCooldownHitsATargetInFrontWithin10Units()
    {
        new GameObject("GM") { tag = "GM" };
        var attack = Make<PlayerAttack>("Knight");
        var target = Make<EnemyHealth>("Target");
        // Disabling the target keeps its own updates from running, so only hits change CURhealth
        // from 100.
        target.enabled = false; target.MAXhealth = target.CURhealth = 100;
        attack.target = target.gameObject;
        // Each swing moves the target, waits 70 steps (longer than the cooldown the opening clicks
        // run into), and releases a click.
        void Swing(float z, float expected)
        {
            target.transform.position = new Vector3(0, 0, z);
            Engine.Run(70); ClickAt(0, 0);
            Assert.Equal(expected, target.CURhealth);
        }
        // Clicks at 30 and 50 steps come before the cooldown ends and leave the health at 100.
        Engine.Run(30); ClickAt(0, 0);
        Engine.Run(20); ClickAt(0, 0);
        Assert.Equal(100f, target.CURhealth);
        // At z 5 the target is hit, 100 to 90. Behind at -5 and beyond 10 units at 12 it is
        // missed. At 9 it is hit again, down to 80.
        Swing(5, 90);
        Swing(-5, 90);
        Swing(12, 90);
        Swing(9, 80);
    }
}
