/*
 * Drives the Kongregate bridge by reading the engine's log of external calls, and clicks through
 * SaveAndLoad's menu on a scene built in Engine.Build. After each button it checks PlayerPrefs,
 * positions and the labels drawn. Inits counts the bridge's init requests, so a second bridge or a
 * second Connect can be shown not to repeat it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>KongregateAPI, the web page bridge in example's Scene1, and SaveAndLoad's in-game menu on a scene built here.</summary>
public class BridgeAndSaveTests : Play
{
    /// <summary>
    /// Counts logged ExternalEval lines that ask the page to init the API and call back
    /// OnKongregateAPILoaded.
    /// </summary>
    static int Inits() => Engine.Lines.Count(l => l.StartsWith("ExternalEval: ") && l.Contains("initAPI('KongregateAPI', 'OnKongregateAPILoaded')"));

    [Fact]
    public void TheBridgeConnectsOnceAndSubmitsOnlyAfterThePageCallsBack()
    {
        // Title loads the scene with the bridge, which is expected to send exactly one init.
        Title();
        Assert.Equal(1, Inits());
        new GameObject("Copy").AddComponent<KongregateAPI>();
        Engine.Run(1);
        Assert.Equal(1, Inits());
        // Before the page answers, a submit only logs a warning and makes no external call.
        KongregateAPI.Submit("Kills", 3);
        Assert.DoesNotContain(Engine.Lines, l => l.StartsWith("ExternalCall"));
        Assert.Contains(Engine.Lines, l => l.StartsWith("Warning: You are attempting to submit"));

        // The callback string splits on the bar into user id 7, username pilot and token abc.
        GameObject.Find("KongregateAPI").SendMessage("OnKongregateAPILoaded", "7|pilot|abc");
        Assert.Equal((true, 7, "pilot", "abc"), (KongregateAPI.Connected, KongregateAPI.UserId, KongregateAPI.Username, KongregateAPI.GameAuthToken));
        KongregateAPI.Submit("Kills", 3);
        Assert.Contains("ExternalCall: kongregate.stats.submit(\"Kills\", 3)", Engine.Lines);
        // Connecting again after the callback only warns.
        KongregateAPI.Instance.Connect();
        Assert.Equal(1, Inits());
        Assert.Contains(Engine.Lines, l => l.StartsWith("Warning: You are attempting to connect"));
    }

    static Vector3 Where => PC.Instance.transform.position;
    /// <summary>
    /// Looks for a GUI label drawn with the named style at exactly that top edge.
    /// </summary>
    static bool Labelled(string style, float y) => Engine.Drawn.Any(d => d.kind == "Label" && d.style == style && d.rect.y == y);

    [Fact]
    public void TheMenuTeleportsSavesLoadsClearsAndQuits()
    {
        SaveAndLoad menu = null;
        Engine.Build(() =>
        {
            var pc = Stage();
            var ph = pc.AddComponent<PlayerHealth>();
            // Disabling the health component leaves level and coins to the menu alone.
            ph.enabled = false; ph.Level = 3; ph.coins = 40;
            pc.transform.position = new Vector3(1, 2, 0);
            pc.transform.rotation = Quaternion.Euler(0, 90, 0);
            menu = new GameObject("Menu").AddComponent<SaveAndLoad>();
            menu.mySkin = new GUISkin();
            menu.Joystick = new GameObject("Joystick");
            menu.TeleportTo = new GameObject("TeleportTo").transform;
            menu.TeleportTo.position = new Vector3(0, 0, -5);
            menu.TeleportBack = new GameObject("TeleportBack").transform;
        });
        Engine.Run(2);
        Click("Save Game");
        Assert.Equal((3, 40), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("money")));
        PC.Instance.transform.position = new Vector3(5, 5, 0);
        var ph = PC.Instance.GetComponent<PlayerHealth>();
        ph.Level = 7; ph.coins = 0;
        Click("Load Game");
        Assert.Equal(new Vector3(1, 2, 0), Where);
        Assert.Equal((3, 40), (ph.Level, ph.coins));

        // The bottom-left click opens the menu: the object moves to TeleportTo and faces forward,
        // TeleportBack keeps the old spot, and the joystick hides.
        ClickAt(80, Screen.height - 80);
        Assert.Equal((new Vector3(0, 0, -5), new Vector3(1, 2, 0)), (Where, menu.TeleportBack.position));
        Assert.Equal(Vector3.forward, PC.Instance.transform.forward);
        Assert.False(menu.Joystick.activeSelf);
        // Saving while the menu is open stores TeleportBack's (1,2,0), not the menu spot.
        Click("Save Game");
        Assert.Equal(new Vector3(1, 2, 0), PlayerPrefsX.GetVector3("PlayerPosition"));
        PlayerPrefsX.SetVector3("PlayerPosition", new Vector3(2, 3, 0));
        Click("Load Game");
        // arrowL turns the object 45 degrees, so forward becomes (0.7071,0,0.7071).
        Click("arrowL");
        Assert.True((PC.Instance.transform.forward - new Vector3(0.7071f, 0, 0.7071f)).magnitude < 0.001f);
        // The rows labelled at 120 and 220 each start as Decline and turn to Confirm after a click
        // at the point computed from their y.
        foreach (float y in new[] { 120f, 220f })
        {
            Assert.True(Labelled("Decline", y));
            ClickAt(Screen.width / 2 + 240, Screen.height - y - 30);
            Assert.True(Labelled("Confirm", y));
        }

        // NewGame asks first; Confirm then deletes the saved keys and closes the dialog.
        Click("NewGame"); Engine.Run(1);
        Assert.True(Shows("Are You Sure?"));
        Click("Confirm"); Engine.Run(1);
        Assert.False(PlayerPrefs.HasKey("level") || PlayerPrefs.HasKey("PlayerPosition"));
        Assert.False(Shows("Are You Sure?"));
        // Closing the menu returns to the (2,3,0) that was loaded while the menu was open, and
        // shows the joystick again.
        ClickAt(80, Screen.height - 80);
        Assert.Equal(new Vector3(2, 3, 0), Where);
        Assert.True(menu.Joystick.activeSelf);
        Engine.Run(1);
        Assert.False(Shows("Are You Sure?"));

        ClickAt(80, Screen.height - 80);
        // Quitting also needs a Confirm before the engine records the quit.
        Click("Quit Game"); Engine.Run(1);
        Click("Confirm");
        Assert.True(Engine.QuitCalled);
    }
}
