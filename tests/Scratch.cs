using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch : Play
{
    readonly ITestOutputHelper o;
    public Scratch(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Dump()
    {
        StartMission1();
        var f = GS.GetComponent<ObjectFollowMouseClick>();
        var target = Camera.main.WorldToScreenPoint(new Vector3(4, 3, 0));
        Engine.SetMouse(target.x, target.y);
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Physics.Raycast(ray, out var hit, 1000);
        o.WriteLine($"target {target} ray {ray.origin} {ray.direction} hit {hit.collider?.name} {hit.point} cam {Camera.main.transform.position} {Camera.main.transform.rotation}");
        Engine.SetMouseButton(0, true); Engine.Run(3);
        o.WriteLine($"clicked {f._clickedOn} enable {f._enableMove} newpos {f.newpos} en {f.enabled} pc {PC.Instance.transform.position}");
    }
}
