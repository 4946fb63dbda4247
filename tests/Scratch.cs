using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch : Enemies
{
    readonly ITestOutputHelper o;
    public Scratch(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Dump()
    {
        Fight();
        LVL3bossAI ai = null;
        GameObject body = null;
        Engine.Build(() =>
        {
            body = new GameObject("BossBody") { tag = "Enemy" };
            body.transform.position = new Vector3(10, 5, 0);
            var eh = body.AddComponent<EnemyHealth>(); eh._boss = true; eh.destroyShipTimer = 100;
            var m = body.AddComponent<EnemyAIMulti>(); m.shootingSpeed = 2;
            m.AmmoType = Blank("Fireball");
            m.BulletSpawnPoint = new GameObject("Spawn1").transform; m.BulletSpawnPoint2 = new GameObject("Spawn2").transform;
            body.AddComponent<AudioSource>();
            ai = body.AddComponent<LVL3bossAI>();
            ai.Torso = new GameObject("Torso").transform; ai.Torso.gameObject.AddComponent<Animation>();
            ai.Buttom = new GameObject("Legs").transform; ai.Buttom.gameObject.AddComponent<Animation>();
            ai.cooldown = 1;
        });
        var h = body.GetComponent<EnemyHealth>();
        for (int i = 0; i < 30; i++) { Engine.Run(10); o.WriteLine($"t={Time.time:F2} state {ai._state} secs {ai.seconds:F2} fire {ai._fire} once {ai._shootOnlyOnce} sh {h._mobShielded} rot {ai._rotateTowardsPlayer} shots {Count("Fireball")}"); }
        foreach (var x in Engine.Errors) o.WriteLine(x.ToString());
    }
}
