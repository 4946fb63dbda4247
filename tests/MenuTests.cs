/*
 * Clicks through the title, pause, help, stage select, HUD and achievement screens as a player
 * would, then checks GameSettings fields, PlayerPrefs and drawn text. Tests start from Title,
 * StartMission1 or Restart; Restart keeps PlayerPrefs in a file, so values saved before it can be
 * read after it. Buttons are found in Engine.Drawn, so a test runs a frame after changing state
 * before it looks for buttons that state brings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GameSettings' flow, enableMissions and SelectMissionButton, clicked as a player would.</summary>
public class MenuTests : Play
{
    /// <summary>
    /// The game's music source sits on the object tagged "GM".
    /// </summary>
    static AudioSource Music => GS.GetComponent<AudioSource>();

    [Fact]
    public void TitlePlaysMusicOnceCyclesDifficultyMutesAndOpensTheSponsor()
    {
        Title();
        Engine.Run(10);
        // The title music is started only once in the first frames.
        Assert.Single(Music.played, c => c == GS.TitleMusic);
        Assert.True(Shows("Recruit"));
        (string label, float factor)[] cycle = { ("Veteran", 0.8f), ("Elite", 1f), ("Recruit", 0.6f) };
        foreach (var (label, factor) in cycle)
        {
            Click("Text"); Engine.Run(1);
            Assert.True(Shows(label));
            Assert.Equal(factor, PH.Difficulty);
            Assert.Equal(GS.DifficultyLevel, PlayerPrefs.GetInt("DifficultyLevel"));
        }
        // SoundOn is the button shown while sound is on and mutes; SoundOff unmutes.
        Click("SoundOn"); Engine.Run(1);
        Assert.True(Music.mute);
        Click("SoundOff"); Engine.Run(1);
        Assert.False(Music.mute);
        Click("Sponsor");
        // The sponsor button opens its link through a window.open call written to Engine.Lines.
        Assert.Contains(Engine.Lines, l => l.StartsWith("ExternalEval: window.open("));
    }

    [Fact]
    public void NewGameWritesAFreshSaveAndOpensStage1Paused()
    {
        // Old coins and unlock values are saved first, so the asserts show NEW GAME overwrites
        // them.
        PlayerPrefs.SetInt("coins", 70); PlayerPrefs.SetInt("stageUnlock", 4);
        Title();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(1);
        Assert.Equal(100f, PlayerPrefs.GetFloat("MAXexp"));
        Assert.Equal(1, PlayerPrefs.GetInt("stageUnlock"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Guns"));
        // A new game sets difficulty 2 and opens stage 1 paused, with only The Rock offered.
        Assert.Equal(2, GS.DifficultyLevel);
        Assert.Equal(1, GS._Stage);
        Assert.True(GS._pauseGame);
        Assert.True(Shows("PAUSED"));
        Assert.NotNull(Find("The Rock"));
        Assert.Null(Find("The Queen"));
    }

    [Fact]
    public void ContinueIsOfferedOnlyPastTheFirstLevelAndParksAtStageMinus1()
    {
        Title();
        // With no save, CONTINUE GAME is not offered.
        Assert.Null(Find("CONTINUE GAME"));
        Engine.Reset();
        // A level of 2 in the save makes CONTINUE GAME appear; continuing parks at stage -1,
        // paused.
        PlayerPrefs.SetInt("Level", 2); PlayerPrefs.SetFloat("MAXexp", 130); PlayerPrefs.SetInt("stageUnlock", 0);
        Title();
        Click("CONTINUE GAME"); Engine.Run(1);
        Assert.Equal(-1, GS._Stage);
        Assert.True(GS._pauseGame);
        Assert.NotNull(Find("The Rock"));
        // An asteroid tagged TitleAsteroid made after continuing is removed within a frame.
        Engine.Build(() => new GameObject("asteroid") { tag = "TitleAsteroid" });
        Engine.Run(1);
        Assert.Empty(Tagged("TitleAsteroid"));
    }

    [Fact]
    public void PauseStopsTimeLeadsThroughHelpAndReturnsToTheTitleWithNewGameUnarmed()
    {
        StartMission1();
        Press("c"); Engine.Run(1);
        Assert.True(GS._pauseGame);
        // Pausing with c sets Time.timeScale to 0.
        Assert.Equal(0, Time.timeScale);
        Click("HELP"); Assert.True(GS._help);
        // Each click at (640, 360) advances the help screens, and the third click closes them all.
        ClickAt(640, 360); Assert.True(GS._help2PlayScreen);
        ClickAt(640, 360); Assert.True(GS._help3Legend);
        ClickAt(640, 360); Assert.False(GS._help || GS._help2PlayScreen || GS._help3Legend);
        Press("c"); Engine.Run(1);
        Assert.False(GS._pauseGame);
        Assert.True(Time.timeScale > 0);
        // A second c pauses again so that MAIN MENU is drawn.
        Press("c");
        Click("MAIN MENU"); Engine.Run(1);
        Assert.Equal(0, GS._Stage);
        Assert.Equal(GS.TitleMusic, Music.played.Last());
        Assert.NotNull(Find("NEW GAME"));
        // Back at the title, NEW GAME is offered with no Confirm until it is clicked again.
        Assert.Null(Find("Confirm"));
    }

    [Fact]
    public void RankLabelFollowsTheSavedRankCounts()
    {
        // Restart gives this test its own save file, so the Veteran count survives the second
        // restart.
        Restart();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(1);
        Assert.True(Shows("None"));
        // The rank label shows the highest rank whose count is set: None, then Recruit, then
        // Veteran.
        GS.Recruit = 5; Engine.Run(1);
        Assert.True(Shows("Recruit"));
        GS.Veteran = 5; Engine.Run(1);
        Assert.True(Shows("Veteran"));
        Restart();
        Assert.Equal(5, GS.Veteran);
        // The Elite label is drawn with the Text style on the stage-1 pause screen.
        GS.Elite = 5; GS._Stage = 1; GS._pauseGame = true; Engine.Run(2);
        Assert.Contains(Engine.Drawn, d => d.text == "Elite" && d.style == "Text");
    }

    [Fact]
    public void StageButtonsFollowTheUnlockAndStartTheirMission()
    {
        Title();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(1);
        GS._StageUnlock = 5; PlayerPrefs.SetInt("lvl2difficulty", 2);
        // Moving the player and emptying lives and rockets lets the asserts show a mission start
        // resets them.
        PC.Instance.transform.position = new Vector3(3, 3, 0);
        PH.Lives = 1; SW.RocketsAvailable = 0;
        Engine.Run(1);
        foreach (var s in new[] { "The Rock", "The Queen", "The Deep", "The Tower", "The Eye" }) Assert.NotNull(Find(s));
        Assert.Contains(Engine.Drawn, d => d.style == "Normal" && d.text == "");
        Click("The Queen"); Engine.Run(1);
        Assert.Equal(2, GS._Stage);
        Assert.True(GS._missionInProgress);
        // Starting a stage resets lives, rockets and bombs to 5 and air strikes to 3, and puts the
        // player back at its parent's position.
        Assert.Equal((5, 5, 5, 3), (PH.Lives, SW.RocketsAvailable, SW.BombsAvailable, SW.AirStrikeAvailable));
        Assert.Equal(PC.Instance.transform.parent.position, PC.Instance.transform.position);
        Assert.Equal(GS.LVL2AntMusic, Music.clip);
        // Only the chosen level is active, with its music, and the stage buttons are gone until
        // LogoSelected unpauses.
        Assert.True(GS.Level2.gameObject.activeSelf);
        Assert.False(GS.Level1.gameObject.activeSelf || GS.Level3.gameObject.activeSelf);
        Assert.Null(Find("The Rock"));
        Click("LogoSelected"); Engine.Run(1);
        Assert.False(GS._pauseGame);
    }

    [Fact]
    public void MissionHudShowsExperienceStatsAndPausesFromTheLeftEdge()
    {
        StartMission1();
        // The HUD starts at 0 of 100 experience and shows the mission text.
        Assert.True(Shows("Exp: 0/100"));
        Assert.True(GS.OnScreenHud.gameObject.activeSelf);
        Assert.False(GS.ShipScreenButtons.gameObject.activeSelf);
        Assert.True(Shows(GS.MissionText));
        // [ST] opens the stats, and the Transparent button at the left edge pauses.
        Click("[ST]"); Engine.Run(1);
        Assert.True(Shows("KillCounter : 0") && Shows("Times Destroyed : 0"));
        Click("Transparent"); Engine.Run(1);
        Assert.True(GS._pauseGame);
    }

    [Fact]
    public void MissionCompletedPanelLeadsToThePauseScreen()
    {
        StartMission1();
        // Clicking the completed panel clears _missionCompleted and leads to the pause screen.
        GS._missionCompleted = true; Engine.Run(1);
        Click("MissionCompleted"); Engine.Run(1);
        Assert.True(GS._pauseGame);
        Assert.False(GS._missionCompleted);
    }

    [Fact]
    public void AchievementsShowTheSavedTitlesAndSubmitTheEliteScoreOnce()
    {
        // Saved achievement values make their titles and a medal show on the Achievements screen.
        PlayerPrefs.SetInt("lvl1BossKill", 1); PlayerPrefs.SetInt("AchievementLVL1MOH", 1); PlayerPrefs.SetInt("AchievementTotalCoins", 1500);
        Title();
        Click("Achievements"); Engine.Run(1);
        Assert.True(Shows("Space Miner!"));
        Assert.True(Shows("Because I like to collect things! - 1000 coins"));
        Assert.Contains(Engine.Drawn, d => d.style == "AchievementMedal");
        // With every rank count set, the Elite score goes out exactly once in five frames.
        GS.Recruit = GS.Veteran = GS.Elite = 5;
        Engine.Run(5);
        Assert.Single(Engine.Lines, l => l.StartsWith("ExternalCall: kongregate.stats.submit(\"EliteScore\""));
        // A second click on Achievements closes the list.
        Click("Achievements"); Engine.Run(1);
        Assert.False(Shows("Space Miner!"));
        Click("NEW GAME"); Click("Confirm");
        // A new game resets publishHighScore to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("publishHighScore"));
    }

    [Fact]
    public void MissionObjectsShowAsUnlockedAndStartTheirMissionOnAClick()
    {
        Title();
        Click("NEW GAME"); Click("Confirm"); Engine.Run(1);
        var missions = new Transform[5];
        Engine.Build(() =>
        {
            var em = new GameObject("Missions").AddComponent<enableMissions>();
            for (int i = 0; i < 5; i++)
            {
                var m = new GameObject("Mission" + (i + 1));
                // Five mission objects sit 5 units in front of the camera, 0.3 apart in x, each
                // with a small collider so a mouse ray can hit it.
                m.transform.position = Camera.main.transform.position + Camera.main.transform.forward * 5 + new Vector3(i * 0.3f - 0.6f, 0, 0);
                m.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
                var b = m.AddComponent<SelectMissionButton>();
                // Each button carries exactly one mission flag, matching its place in the row.
                b._mission1 = i == 0; b._mission2 = i == 1; b._mission3 = i == 2; b._mission4 = i == 3; b._mission5 = i == 4;
                missions[i] = m.transform;
            }
            (em.Mission1, em.Mission2, em.Mission3, em.Mission4, em.Mission5) = (missions[0], missions[1], missions[2], missions[3], missions[4]);
        });
        // With stages unlocked up to 2, only the first two mission objects are shown.
        GS._StageUnlock = 2; Engine.Run(2);
        Assert.Equal(new[] { true, true, false, false, false }, missions.Select(m => m.gameObject.activeSelf));
        // Clicking Mission2 through the camera starts stage 2 with full lives and hides every
        // mission object.
        ClickOn(missions[1]); Engine.Run(1);
        Assert.Equal(2, GS._Stage);
        Assert.True(GS._missionInProgress);
        Assert.Equal(5, PH.Lives);
        Assert.All(missions, m => Assert.False(m.gameObject.activeSelf));
    }
}
