/*
 * Exercises the array and vector store in PlayerPrefsX and a power-up pickup in small scenes built
 * inside the test, without starting a mission. The first test round-trips each stored type and its
 * defaults; the second builds a player with disabled health, settings and weapon components so the
 * pickup alone changes their fields.
 */
using UnityEngine;
using Xunit;

public class StandInTests : Play
{
    [Fact]
    public void PlayerPrefsXKeepsArraysAndVectors()
    {
        Assert.True(PlayerPrefsX.SetIntArray("ints", 3, -1, 7));
        Assert.True(PlayerPrefsX.SetFloatArray("floats", 1.5f, -2.25f));
        Assert.True(PlayerPrefsX.SetStringArray("strings", "a", "bc", ""));
        Assert.True(PlayerPrefsX.SetBoolArray("bools", true, false));
        Assert.True(PlayerPrefsX.SetVector3("v", new Vector3(1, 2, 3)));
        Assert.Equal(new[] { 3, -1, 7 }, PlayerPrefsX.GetIntArray("ints"));
        Assert.Equal(new[] { 1.5f, -2.25f }, PlayerPrefsX.GetFloatArray("floats"));
        Assert.Equal(new[] { "a", "bc", "" }, PlayerPrefsX.GetStringArray("strings"));
        Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("bools"));
        Assert.Equal(new Vector3(1, 2, 3), PlayerPrefsX.GetVector3("v"));
        // A key that was never set returns the given default repeated to the given length: 9 twice
        // here.
        Assert.Equal(new[] { 9, 9 }, PlayerPrefsX.GetIntArray("missing", 9, 2));
        // Storing an empty array reports failure.
        Assert.False(PlayerPrefsX.SetIntArray("empty"));
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("missing"));
    }

    [Fact]
    public void PickupTouchingThePlayerAppliesItsFlagsAndGoes()
    {
        PowerUps pickup = null;
        Engine.Build(() =>
        {
            var pc = Stage();
            pc.AddComponent<BoxCollider>();
            // The components are disabled so their own updates do not run, and only the pickup
            // changes their fields.
            foreach (var b in new MonoBehaviour[] { pc.AddComponent<PlayerHealth>(), pc.AddComponent<ShipSettings>(), pc.AddComponent<SpecialWeaponScript>() })
                b.enabled = false;
            pc.AddComponent<AudioSource>();
            pc.GetComponent<PlayerHealth>().MAXHealth = 100;
            pc.GetComponent<PlayerHealth>().CURHealth = 10;
            var p = new GameObject("Pickup");
            p.transform.position = new Vector3(3, 0, 0);
            p.AddComponent<BoxCollider>();
            pickup = p.AddComponent<PowerUps>();
            // The negative moveSpeed carries the pickup from x 3 toward the player; it should
            // still exist after 10 frames and be gone by 40.
            pickup._money = true; pickup._healthUp = true; pickup._rocketUp = true; pickup.moveSpeed = -6;
        });
        var ph = PC.Instance.GetComponent<PlayerHealth>();
        Engine.Run(10);
        Assert.True(pickup != null);
        Engine.Run(30);
        Assert.True(pickup == null);
        Assert.Equal(1, ph.coins);
        // The health pickup adds 50, taking health from 10 to 60.
        Assert.Equal(60, ph.CURHealth);
        Assert.Equal(1, PC.Instance.GetComponent<SpecialWeaponScript>().RocketsAvailable);
    }
}
