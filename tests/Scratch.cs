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
        var e = Enemy(x => x.AddComponent<EnemyAImovement>());
        var h = e.GetComponent<EnemyHealth>();
        o.WriteLine($"{e.name} parent {e.parent?.name} {e == null} timer {h.destroyShipTimer} hp {h.CURhealth} {h.MAXhealth} tag {e.tag}");
        Engine.Step();
        o.WriteLine($"hp {h.CURhealth} {h.MAXhealth} big {h._BIGobject} kills {PH.killCounter} gs {GS._Stage} {GS.GetComponent<GameSettings>()._missionInProgress} secs {GS.Level1.GetComponent<LandscapeTravel>().seconds}");
        o.WriteLine($"{e.name} parent {e.parent?.name} {e == null}");
        foreach (var x in Engine.Errors) o.WriteLine(x.ToString());
    }
}
