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
        Engine.prefs.Clear();
        Example.Build();
    }

    /// <summary>Runs the lines through the example and returns what they printed.</summary>
    static string Enter(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string line in lines)
                Example.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    static bool Shown(string name) { return GameObject.Find(name) != null; }

    static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }

    static SoundManager Sound { get { return SoundManager.Instance; } }

    static GUIManager Gui { get { return GUIManager.Instance; } }

    static string Playing() { return string.Join(" ", Sound.s1.Concat(Sound.m1).Where(s => s.isPlaying)); }

    static Scrollbar Zoom { get { return zoommanager.Instance.Slider.GetComponent<Scrollbar>(); } }

    [Fact]
    public void StartShowsTheSplashThenTheMainMenuAfterFourSeconds()
    {
        Assert.Equal(START, State);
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
        Enter("wait 4", into, "esc");
        Assert.Equal(after, State);
        Assert.True(Shown(panel));
    }
}
