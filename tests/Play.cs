// Test helpers: a fresh engine with example's Scene1, and a player's clicks on what the game drew.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    string saveFile;
    protected Play() => Fresh(null);
    /// <summary>A fresh start of the engine, quiet, with PlayerPrefs kept in the given file (none if null).</summary>
    static void Fresh(string prefsFile) { Engine.Reset(prefsFile); Engine.Echo = false; }
    /// <summary>Starts the game over at the title, with PlayerPrefs kept in this test's own file, as across a restart.</summary>
    protected void Restart()
    {
        Fresh(saveFile ??= Path.GetTempFileName());
        Title();
    }
    /// <summary>No script may throw while a job runs; the test's save file goes.</summary>
    public void Dispose()
    {
        if (saveFile != null) File.Delete(saveFile);
        if (Engine.Errors.Count > 0) Assert.Fail(Engine.Errors.Count + " script errors, the first: " + Engine.Errors[0]);
    }

    protected static GameSettings GS => GameObject.FindGameObjectWithTag("GM").GetComponent<GameSettings>();
    protected static PlayerHealth PH => PC.Instance.GetComponent<PlayerHealth>();
    protected static ShipSettings SS => PC.Instance.GetComponent<ShipSettings>();
    protected static SpecialWeaponScript SW => PC.Instance.GetComponent<SpecialWeaponScript>();

    /// <summary>Loads example's Scene1 and runs its first frames: the title.</summary>
    protected static void Title()
    {
        Scenes.Register();
        Engine.LoadScene("Scene1");
        Engine.Run(2);
    }

    protected static Drawn Find(string textOrStyle) =>
        Engine.Drawn.FirstOrDefault(d => d.kind == "Button" && (d.text == textOrStyle || d.style == textOrStyle));
    protected static bool Shows(string text) => Engine.Drawn.Any(d => d.text == text);

    /// <summary>Clicks the middle of a drawn button, as a player would.</summary>
    protected static void Click(string textOrStyle)
    {
        var d = Find(textOrStyle) ?? throw new Exception("no button " + textOrStyle + " drawn: " + string.Join(", ", Engine.Drawn));
        ClickAt(d.rect.x + d.rect.width / 2, Screen.height - (d.rect.y + d.rect.height / 2));
    }
    protected static void ClickAt(float x, float y)
    {
        Engine.SetMouse(x, y);
        Engine.SetMouseButton(0, true); Engine.Step();
        Engine.SetMouseButton(0, false); Engine.Step();
    }
    /// <summary>Clicks an object in the world through the camera, as the mouse ray finds it.</summary>
    protected static void ClickOn(Transform t)
    {
        var p = Camera.main.WorldToScreenPoint(t.position);
        ClickAt(p.x, p.y);
    }
    protected static void Press(string key) { Engine.SetKey(key, true); Engine.Step(); Engine.SetKey(key, false); Engine.Step(); }

    /// <summary>From the title: NEW GAME, Confirm, then The Rock; mission 1 runs, unpaused.</summary>
    protected static void StartMission1() => StartMission("The Rock", 1);
    /// <summary>From the title: NEW GAME, Confirm, stages unlocked up to the given one, then that stage's button; the mission runs, unpaused.</summary>
    protected static void StartMission(string stage, int unlock)
    {
        Title();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(1);
        GS._StageUnlock = unlock; Engine.Run(1);
        Click(stage); Engine.Run(1);
        Click("LogoSelected"); Engine.Run(2);
    }
    /// <summary>Runs frames until the condition holds, at most ten seconds of them.</summary>
    protected static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++) Engine.Step();
        Assert.True(condition());
    }
    /// <summary>Mission 1 past its briefing, with its trash spawner taken out, so a test's own enemies stay.</summary>
    protected static void Fight()
    {
        StartMission1();
        Click("Skip");
        var level = GS.Level1.GetComponent<LandscapeTravel>();
        level.MobsTrash.gameObject.SetActive(false);
        level.MobsTrash = null;
        Engine.Run(1);
    }
    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    /// <summary>A bare stage for a test's own scene: a main camera at (0, 0, -10) looking along z, and the player, tagged "Player" with PC, at the origin.</summary>
    protected static GameObject Stage()
    {
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        var pc = new GameObject("PC") { tag = "Player" };
        pc.AddComponent<PC>();
        return pc;
    }
}

public abstract class Mission : Play
{
    /// <summary>The level-1 trash fighter, made from its prefab as the spawner makes it; returns its EnemyHealth.</summary>
    protected static EnemyHealth Fighter(float x, float y)
    {
        var prefab = Engine.objects.First(g => g.name == "Fighter").transform;
        var t = (Transform)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        t.GetChild(0).GetComponent<EnemyAImovement>().enabled = false;
        t.GetChild(0).GetComponent<EnemyAIMulti>().enabled = false;
        return t.GetChild(0).GetComponent<EnemyHealth>();
    }
    protected static int Count(string name) => Engine.objects.Count(g => g.name == name && g.activeInHierarchy);
    protected static int Played(AudioClip clip) => SW.GetComponent<AudioSource>().played.Count(c => c == clip);
}

public abstract class Enemies : Mission
{
    /// <summary>Makes a prefab enemy (a parent with a child tagged "Enemy" carrying EnemyHealth), set up by the test, and instantiates it.</summary>
    protected static Transform Enemy(System.Action<GameObject> setup, float x = 6, float y = 4)
    {
        GameObject parent = null;
        Engine.Build(() =>
        {
            parent = Engine.MakePrefab(new GameObject("TestEnemy"));
            var child = new GameObject("TestEnemyBody") { tag = "Enemy" };
            child.transform.parent = parent.transform;
            child.AddComponent<BoxCollider>();
            child.AddComponent<Renderer>();
            var eh = child.AddComponent<EnemyHealth>();
            eh.destroyShipTimer = 100; eh._BIGobject = true; eh.EXP = 10;
            setup(child);
        });
        return ((Transform)Object.Instantiate(parent.transform, new Vector3(x, y, 0), Quaternion.identity)).GetChild(0);
    }
    protected static Transform Blank(string name)
    {
        var t = Engine.MakePrefab(new GameObject(name)).transform;
        t.gameObject.AddComponent<Renderer>();
        return t;
    }
}
