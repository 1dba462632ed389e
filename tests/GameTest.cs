using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test boots the example's game afresh, on a save file of its own, with the console captured.</summary>
public abstract class GameTest : IDisposable
{
    readonly string save = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", save);
        Console.SetOut(output);
        Host.Boot(false);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(save);
    }

    /// <summary>Presses each button as the example does, settling after each; each must be pressable.</summary>
    protected static void Press(params string[] buttons)
    {
        foreach (var name in buttons)
        {
            Assert.Null(Host.Press(name));
            Host.Settle(false);
        }
    }

    /// <summary>What the console got since the last call.</summary>
    protected string Heard()
    {
        string heard = output.ToString();
        output.GetStringBuilder().Clear();
        return heard;
    }

    protected static int Count(string heard, string what) => Regex.Matches(heard, Regex.Escape(what)).Count;

    protected static GameObject Find(string name) => Host.Find(name);
    protected static bool Shown(string name) => Find(name).activeInHierarchy;
    protected static AudioSource Bgm => AudioManager.instance.audioSourceBGM;
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static Image Image(string name) => Find(name).GetComponent<Image>();
    protected static Button Button(string name) => Find(name).GetComponent<Button>();

    /// <summary>Opens stage n from the title, the stages before it saved as cleared, and plays its opening screens.</summary>
    protected static void EnterStage(int n)
    {
        for (int i = 0; i < n - 1; i++) PlayerPrefs.SetInt(cCom.CONS_SEIKAI_FLAG + i, 1);
        Press("PushStartButton", "PushButton " + (n - 1), "OnOpNextButton", "OnOpNextButton2", "OnOpNextButton3", "OnOpNextButton4");
    }

    protected static void Repeat(string button, int times)
    {
        for (int i = 0; i < times; i++) Press(button);
    }

    /// <summary>The room panel on screen, by where panelOya stands.</summary>
    protected static void AssertAt(float x, float y) => Assert.Equal(new Vector3(x, y, 0), Find("panelOya").transform.localPosition);

    /// <summary>BGMSTOP, where the scene has it, stops the music; each BGM hook plays its track.</summary>
    protected static void AssertMusicHooks()
    {
        if (Find("BGMSTOP") != null)
        {
            Press("BGMSTOP");
            Assert.False(Bgm.isPlaying);
        }
        foreach (var track in Enum.GetNames(typeof(AudioManager.BGM)))
        {
            Press("BGM" + track);
            Assert.True(Bgm.isPlaying);
            Assert.Equal(track, Bgm.clip.name);
        }
    }
}
