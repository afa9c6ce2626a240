/*
 * Drives the example's scene through Example.Run as a player would, then checks the game state,
 * which objects are active, which sources play and what preferences are stored. xUnit makes a new
 * instance for each test, so the constructor clears the preferences and rebuilds the scene every
 * time, and each test starts at build index 1 in the START state. Enter captures everything the
 * lines print, including Debug.Log output such as ad requests. The helpers below read the static
 * singletons after each run. Engine, PlayerPrefs and the singletons are all static, which is why
 * the tests are kept from running in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameManager.MainStates;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene with no stored preferences and types lines into it as a
/// player would.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        // Engine.Reset does not clear prefs, so this has to happen before Build; otherwise a value
        // stored by an earlier test would reach the Awake methods that read preferences, such as
        // energymenager's read of Kits.
        Engine.prefs.Clear();
        Example.Build();
    }

    /// <summary>Runs the lines through the example and returns what they printed.</summary>
    static string Enter(params string[] lines)
    {
        // The real writer is kept so the finally block can put it back even if a line throws.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        // From here on, Run's "returned:" and "error:" lines and every Debug.Log message go into
        // printed.
        Console.SetOut(printed);
        try
        {
            // Most lines run one 20 ms frame after they act. "wait S" runs round(S*1000/20)
            // frames, so wait 0.8 is 40 frames, or 800 ms at time scale 1.
            foreach (string line in lines)
                Example.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// GameObject.Find matches only active objects, so this is true only while an object with that
    /// name is active.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }

    static SoundManager Sound { get { return SoundManager.Instance; } }

    static GUIManager Gui { get { return GUIManager.Instance; } }

    /// <summary>
    /// Names of the playing sources, s1 before m1, joined by spaces, for example "m1[1]". The
    /// result is empty when nothing plays.
    /// </summary>
    static string Playing() { return string.Join(" ", Sound.s1.Concat(Sound.m1).Where(s => s.isPlaying)); }

    /// <summary>
    /// Build adds this Scrollbar to the Slider object that Wire gave zoommanager.
    /// </summary>
    static Scrollbar Zoom { get { return zoommanager.Instance.Slider.GetComponent<Scrollbar>(); } }

    [Fact]
    public void StartShowsTheSplashThenTheMainMenuAfterFourSeconds()
    {
        Assert.Equal(START, State);
        // Build's frame plus 195 frames brings the clock to 3920 ms, and the next 5 frames reach
        // 4020 ms. The switch to the menu is therefore expected between 3.92 and 4.02 seconds.
        Enter("wait 3.9");
        Assert.True(Shown("startObj"));
        Enter("wait 0.1");
        Assert.Equal(MENU, State);
        Assert.True(Shown("mainMenuObj"));
        Assert.False(Shown("startObj"));
    }

    [Fact]
    public void BackKeyOpensTheQuitPanelOverTheMenuAndClosesIt()
    {
        // wait 4 is 200 frames, enough to reach MENU before esc is pressed.
        string printed = Enter("wait 4", "esc");
        Assert.Equal(QUIT, State);
        Assert.True(Shown("quitObj") && Shown("mainMenuObj"));
        Assert.Contains("ad asked for", printed);
        Enter("esc");
        Assert.Equal(MENU, State);
        Assert.False(Shown("quitObj"));
        Assert.True(Shown("mainMenuObj"));
    }

    [Theory]
    [InlineData("GUIManager.StartLevel", PAUSE, "pauseObj")]
    [InlineData("GUIManager.OnOptions", MENU, "mainMenuObj")]
    [InlineData("GUIManager.OnloadPanel", MENU, "mainMenuObj")]
    [InlineData("GUIManager.OnPause", PAUSE, "pauseObj")]
    public void BackKeyMovesOnceFromEachState(string into, GameManager.MainStates after, string panel)
    {
        // Engine.Press makes esc visible to Input.GetKeyDown during one frame only, so each row
        // expects exactly one step away from the entered state.
        Enter("wait 4", into, "esc");
        Assert.Equal(after, State);
        Assert.True(Shown(panel));
    }

    [Fact]
    public void NewGameStartsTheFirstMissionWithTwoKits()
    {
        // PlayMenu is expected to start m1[0], and OnPlay to play the click on s1[0] and hide the
        // cross-promotion banner.
        string printed = Enter("wait 4", "SoundManager.PlayMenu", "GUIManager.OnPlay");
        Assert.True(Sound.s1[0].isPlaying);
        Assert.Contains("cross-promotion banner hidden", printed);
        Enter("GUIManager.OnPlayBtn");
        Assert.False(Sound.m1[0].isPlaying);
        Assert.Equal(2, PlayerPrefs.GetInt("Kits"));
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(GAME, State);
        Assert.True(Shown("LoadingImg") && Shown("gameHUDObj"));
        Assert.False(Shown("mainMenuObj"));
        // instructions is turned on by hand so that InstructionsOff has something to hide.
        Gui.instructions.SetActive(true);
        Enter("GUIManager.InstructionsOff");
        Assert.False(Shown("instructions"));
    }

    [Fact]
    public void SavingInTheFirstMissionStoresTheNextOne()
    {
        // The slot texts are expected to show the stored index minus 2, so 5 shows "Mission 3".
        // Saving from level 3 is expected to store 4, which then shows "Mission 2".
        PlayerPrefs.SetInt("Slot1", 5);
        Enter("GUIManager.OnPlayBtn", "GUIManager.OnSavePanel");
        Assert.True(Shown("SAvepanel"));
        Assert.Equal("Mission 3", Gui.SaveSlot1txt.text);
        Enter("GUIManager.SaveSlot3");
        Assert.Equal(4, PlayerPrefs.GetInt("Slot3"));
        Assert.Equal("Mission 2", Gui.SaveSlot3txt.text);
        Enter("GUIManager.BackFromSAve");
        Assert.False(Shown("SAvepanel"));
    }

    [Fact]
    public void LoadingAnEmptySlotDoesNothingAndAFilledOneOpensItsMission()
    {
        // A stored 6 is expected to show "Mission 4". The empty Slot1 shows nothing, and loading
        // it leaves level 1 and the menu music untouched.
        PlayerPrefs.SetInt("Slot2", 6);
        Enter("wait 4", "SoundManager.PlayMenu", "GUIManager.OnloadPanel");
        Assert.Equal(LOAD, State);
        Assert.True(Shown("LoadObj"));
        Assert.Equal("Mission 4", Gui.LoadSlot2txt.text);
        Assert.Equal("", Gui.LoadSlot1txt.text);
        Enter("GUIManager.LoadSlot1");
        Assert.Equal(LOAD, State);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Sound.m1[0].isPlaying);
        Enter("GUIManager.LoadSlot2");
        Assert.False(Sound.m1[0].isPlaying);
        Assert.Equal(6, Application.loadedLevel);
        Assert.True(Shown("LoadingImg") && Shown("gameHUDObj"));
    }

    [Fact]
    public void HealthKitsAddFiftyUpToFullAndWarnWhenFullOrNoneLeft()
    {
        // The field is written directly to 40. One kit is expected to add 50, giving 90, and drop
        // the kits from 2 to 1, hiding Health2. The second kit caps energy at 100.
        Enter("energymenager.playerenergy 40", "GUIManager.UseHealth");
        Assert.Equal(90, energymenager.Instance.playerenergy);
        Assert.Equal(1, energymenager.Instance.HealthKits);
        Assert.False(Shown("Health2"));
        Assert.Equal("90%", Gui.HealthPercentage.text);
        Enter("GUIManager.UseHealth");
        Assert.Equal(100, energymenager.Instance.playerenergy);
        Assert.Equal(0, energymenager.Instance.HealthKits);
        Assert.False(Shown("Health1"));
        // With energy full the message is expected to be HealthFullMsg. With no kits left at 20
        // energy it is GetEnergyPack, and energy stays unchanged.
        Enter("GUIManager.UseHealth");
        Assert.True(Shown("HealthFullMsg"));
        Enter("energymenager.playerenergy 20", "GUIManager.UseHealth");
        Assert.True(Shown("GetEnergyPack"));
        Assert.Equal(20, energymenager.Instance.playerenergy);
        // 100 frames, or 2000 ms, are expected to be enough for both messages to hide themselves.
        Enter("wait 2");
        Assert.False(Shown("HealthFullMsg") || Shown("GetEnergyPack"));
    }

    [Fact]
    public void OptionsShowTheStoredControlsAndSwapThem()
    {
        // With no Controls stored, touch is expected to show as selected. OnTilt then stores 0 and
        // OnTOuch stores 1.
        string printed = Enter("wait 4", "GUIManager.OnOptions");
        Assert.Equal(OPTIONS, State);
        Assert.True(Shown("OptionsObj"));
        Assert.Contains("ad asked for", printed);
        Assert.True(Shown("TouchButton") && Shown("TiltButtonOFF"));
        Assert.False(Shown("TiltButton") || Shown("TouchButtonOFF"));
        Enter("GUIManager.OnTilt", "GUIManager.OnOptions");
        Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
        Assert.True(Shown("TiltButton") && Shown("TouchButtonOFF"));
        Assert.False(Shown("TouchButton") || Shown("TiltButtonOFF"));
        Enter("GUIManager.OnTOuch");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(Shown("TouchButton"));
        Enter("GUIManager.BackinGame");
        Assert.Equal(GAME, State);
        Assert.True(Shown("gameHUDObj"));
    }

    [Theory]
    [InlineData(2, MENU, "mainMenuObj")]
    [InlineData(5, PAUSE, "pauseObj")]
    public void BackFromOptionsGoesToTheMenuInMenuScenesAndToPauseInMissions(int level, GameManager.MainStates after, string panel)
    {
        // LoadLevel only records the index, so the same objects now stand for level 2, a menu
        // scene, or level 5, a mission.
        Application.LoadLevel(level);
        Enter("GUIManager.OnOptions", "GUIManager.BackTOMenu");
        Assert.Equal(after, State);
        Assert.True(Shown(panel));
        Assert.False(Shown("OptionsObj"));
        // esc while in options is expected to act like BackTOMenu and clear Inoptions.
        Enter("GUIManager.OnOptions", "esc");
        Assert.Equal(after, State);
        Assert.True(Shown(panel));
        Assert.False(Gui.Inoptions);
    }

    [Fact]
    public void SoundAndMusicSwitchesMuteTheirSourcesAndApplyWhenTheSceneStarts()
    {
        Enter("SoundManager.SoundOFF");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.All(Sound.s1, s => Assert.True(s.mute));
        Assert.True(Shown("soundOnButton") && !Shown("soundOffButton"));
        Enter("SoundManager.SoundON");
        Assert.All(Sound.s1, s => Assert.False(s.mute));
        Assert.True(Shown("soundOffButton") && !Shown("soundOnButton"));
        Enter("SoundManager.MusicOFF");
        // Rebuilding keeps Engine.prefs, so the stored music=0 is expected to mute every m1 source
        // when the new scene wakes, while s1 stays unmuted.
        Example.Build();
        Assert.All(Sound.m1, s => Assert.True(s.mute));
        Assert.All(Sound.s1, s => Assert.False(s.mute));
        Assert.True(Shown("musciOnButton") && !Shown("musciOffButton"));
        Enter("SoundManager.MusicON");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.All(Sound.m1, s => Assert.False(s.mute));
        Assert.True(Shown("musciOffButton") && !Shown("musciOnButton"));
    }

    [Fact]
    public void PauseSilencesTheMissionAndResumePlaysTheLowEnergySoundOnlyWhenLow()
    {
        // Death starts s1[1], and m1[1] and s1[2] are started by hand so the test can check that
        // OnPause stops all three.
        Enter("GUIManager.StartLevel", "SoundManager.Death");
        Sound.m1[1].Play();
        Sound.s1[2].Play();
        Assert.DoesNotContain("ad asked for", Enter("GUIManager.OnPause"));
        Assert.Equal(PAUSE, State);
        Assert.True(Shown("pauseObj"));
        Assert.False(Sound.m1[1].isPlaying || Sound.s1[1].isPlaying || Sound.s1[2].isPlaying);
        // The ad is expected within 40 frames, not during the frame OnPause runs in.
        Assert.Contains("ad asked for", Enter("wait 0.8"));
        Enter("GUIManager.OnResume");
        Assert.Equal(GAME, State);
        Assert.True(Shown("gameHUDObj"));
        Assert.True(Sound.m1[1].isPlaying);
        Assert.False(Sound.s1[2].isPlaying);
        // At the default 100 energy, resuming leaves s1[2] silent. At 30 it is expected to play.
        Enter("GUIManager.OnPause", "energymenager.playerenergy 30", "GUIManager.OnResume");
        Assert.True(Sound.s1[2].isPlaying);
    }

    [Fact]
    public void GameOverSilencesTheMissionAndResetsTheZoom()
    {
        Enter("GUIManager.StartLevel");
        Sound.s1[3].Play();
        Sound.m1[1].Play();
        // Set to a value other than zero so that the reset to 0 can be seen.
        Zoom.value = 0.7f;
        string printed = Enter("GUIManager.GameOver", "wait 0.8");
        Assert.Equal(GAMEOVER, State);
        Assert.True(Shown("gameOverObj"));
        Assert.False(Shown("gameHUDObj"));
        Assert.False(Sound.m1[1].isPlaying || Sound.s1[3].isPlaying);
        Assert.Equal(0, Zoom.value);
        Assert.Contains("ad asked for", printed);
    }

    [Fact]
    public void MissionCompleteSavesProgressAndShowsTheRewardGun()
    {
        // The joystick's horizontal value is set to 1 so that MissionComplete can be seen setting
        // it back to 0. Using one kit leaves 1, which completion is expected to store under Kits.
        Enter("GUIManager.OnPlayBtn", "SimpleJoystick.horizontal 1", "energymenager.playerenergy 40", "GUIManager.UseHealth");
        Sound.m1[1].Play();
        string printed = Enter("GUIManager.MissionComplete", "wait 0.8");
        Assert.Equal(0, Gui.joystick.GetComponent<CnControls.SimpleJoystick>().horizontal);
        Assert.True(Sound.m1[0].isPlaying && !Sound.m1[1].isPlaying);
        // Completing level 3 is expected to store 4. Completing level 3 again after OnRestart must
        // not raise it.
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal(1, PlayerPrefs.GetInt("Kits"));
        Assert.Equal(MISSIONCOMPLETE, State);
        Assert.True(Shown("MissioncompleteObj") && Shown("gunimg1"));
        Assert.Contains("ad asked for", printed);
        Enter("GUIManager.OnRestart", "GUIManager.MissionComplete");
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Theory]
    [InlineData(3, "gunimg1")]
    [InlineData(12, "gunimg10")]
    [InlineData(2, "")]
    [InlineData(13, "")]
    public void OnlyTheMissionCompletePanelOfMissionsShowsTheirRewardGun(int level, string gun)
    {
        // Levels 3 to 12 are expected to show gunimg1 to gunimg10, the level minus 2. Levels 2 and
        // 13 show none, and no gun shows before completion.
        Application.LoadLevel(level);
        Func<string> guns = () => string.Join(" ", Enumerable.Range(1, 10).Select(i => "gunimg" + i).Where(Shown));
        Enter("wait 0.1");
        Assert.Equal("", guns());
        Enter("GUIManager.MissionComplete", "wait 0.1");
        Assert.Equal(gun, guns());
    }

    [Theory]
    [InlineData(11, 12, false)]
    [InlineData(12, 12, true)]
    public void NextMissionLoadsTheNextSceneAndAfterTheLastShowsComingSoon(int level, int next, bool comingSoon)
    {
        // From 11, NextMission is expected to load 12 and go back to GAME. From 12 it stays on 12,
        // shows comingSoon and keeps MISSIONCOMPLETE. In both cases only m1[1] plays afterwards.
        Application.LoadLevel(level);
        Enter("GUIManager.MissionComplete", "GUIManager.NextMission");
        Assert.Equal(next, Application.loadedLevel);
        Assert.Equal(comingSoon, Shown("comingSoon"));
        Assert.Equal(comingSoon ? MISSIONCOMPLETE : GAME, State);
        Assert.Equal("m1[1]", Playing());
    }

    [Fact]
    public void RestartReplaysTheMissionAndQuittingReturnsToTheMenu()
    {
        Enter("GUIManager.OnPlayBtn", "GUIManager.GameOver");
        // The text and zoom are set by hand so the test can see OnRestart clear them.
        Gui.GettoBasetext.text = "Get to base";
        Zoom.value = 0.5f;
        Enter("GUIManager.OnRestart");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(GAME, State);
        Assert.True(Shown("gameHUDObj"));
        Assert.True(Sound.m1[1].isPlaying);
        Assert.Equal("", Gui.GettoBasetext.text);
        Assert.Equal(0, Zoom.value);
        Enter("GUIManager.OnQuitInGame");
        Assert.True(Sound.m1[0].isPlaying && !Sound.m1[1].isPlaying);
        Assert.Equal(MENU, State);
        Assert.True(Shown("mainMenuObj"));
        Assert.Equal(1, Application.loadedLevel);
        // m1[0] is stopped by hand so the test can see soundoninquit start it again.
        Sound.m1[0].Stop();
        Enter("GUIManager.soundoninquit");
        Assert.True(Sound.m1[0].isPlaying);
        // Application.Quit sets Engine.quit, which would also end Example.Main's read loop.
        Enter("GUIManager.OnQuit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WeaponButtonsSwitchGunsToggleTheScopeAndShoot()
    {
        Func<string> guns = () => string.Join(" ", new[] { "gun1", "gun2", "gun3" }.Where(Shown));
        // SwitchGun moves from index i to (i + 1) % 3, so gun2 goes to gun3, and gun3, at index 2,
        // goes to index 0, which is gun1.
        Assert.Equal("gun2", guns());
        Enter("GUIManager.GunSwitch");
        Assert.Equal("gun3", guns());
        Enter("GUIManager.GunSwitch");
        Assert.Equal("gun1", guns());
        Enter("GUIManager.onZoomTog");
        Assert.True(Shown("Zoomimg"));
        Enter("GUIManager.onZoomTog");
        Assert.False(Shown("Zoomimg"));
        Enter("GUIManager.onShoot");
        Assert.Equal("s1[4]", Playing());
    }

    [Fact]
    public void ZoomManagerWakesWhenShownAndFindsThePlayerHalfASecondLater()
    {
        // zoomManager woke during Build, so hiding it and showing it again cannot run Awake a
        // second time.
        Gui.zoomManager.SetActive(false);
        Assert.DoesNotContain("zoom player", Enter("GUIManager.ZoomManagerOn"));
        Assert.True(Shown("zoomManager"));
        // GetPlayer's log is expected only after 25 frames, or 500 ms, and it finds the Player
        // object that Build made active.
        Assert.Contains("zoom player: Player", Enter("wait 0.5"));
    }

    [Theory]
    [InlineData("SoundManager.BodyHit", "s1[5]")]
    [InlineData("SoundManager.Death", "s1[1]")]
    [InlineData("SoundManager.EnemyFiringStart", "s1[7]")]
    [InlineData("SoundManager.EnemyFiringStart;SoundManager.EnemyFiringStop", "")]
    [InlineData("SoundManager.Explosions", "s1[6]")]
    [InlineData("SoundManager.onButtonClick", "s1[0]")]
    [InlineData("SoundManager.PlayMenu", "m1[0]")]
    public void EachSoundEffectPlaysItsOwnSource(string calls, string playing)
    {
        // Several calls are separated by ';'. Starting and then stopping enemy fire is expected to
        // leave nothing playing.
        Enter(calls.Split(';'));
        Assert.Equal(playing, Playing());
    }

    [Theory]
    [InlineData(125, "02:05")]
    [InlineData(59, "00:59")]
    [InlineData(600, "10:00")]
    [InlineData(6000, "100:00")]
    public void TimeStringsPadMinutesAndSeconds(int seconds, string time)
    {
        // Matching the newline shows that nothing follows the time. 125 seconds is 2 minutes 5
        // seconds, "02:05", and 6000 seconds gives "100:00", so minutes are not capped.
        Assert.Contains("returned: " + time + Environment.NewLine, Enter("ScoreManager.GetTimeString " + seconds));
    }

    [Fact]
    public void SavingTheScoreReplacesTheStoredCoins()
    {
        // The second save is expected to replace the first, leaving 20 rather than adding up to
        // 70.
        Enter("ScoreManager.score 50", "ScoreManager.SaveScore", "ScoreManager.score 20", "ScoreManager.SaveScore");
        Assert.Equal(20, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void MoreAppsOpensTheStoreAndShareHandsTheAddressOn()
    {
        // Each link is seen through its log line: OpenURL logs "open URL:" and ShareURL logs
        // "share:".
        string printed = Enter("GUIManager.MoreApps", "GUIManager.share");
        Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Sample+Studio", printed);
        Assert.Matches("share: .+ https://play.google.com/store/apps/details", printed);
        Assert.Equal("s1[0]", Playing());
    }
}
