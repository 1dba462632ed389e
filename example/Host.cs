// The example: plays the part of Unity's host. It loads scTitle, then presses the button that each
// line of standard input names, runs frames on real time and prints what a player sees; what the
// AudioSources play and Debug.Log lines come out as they happen. The scenes are in Scenes.cs.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static void Main()
    {
        Boot(true);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line.Trim());
            string refused = Press(line.Trim());
            if (refused != null) Console.WriteLine(refused);
            Settle(true);
            Print();
        }
    }

    /// <summary>Starts the game afresh: the scenes registered, scTitle loaded and started.</summary>
    public static void Boot(bool realTime)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("scTitle");
        Settle(realTime);
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name);

    /// <summary>Clicks the named button as Unity's event system would; returns why it can't, or null.</summary>
    public static string Press(string name)
    {
        var target = Find(name);
        var button = target?.GetComponent<Button>();
        if (button == null) return $"There is no button '{name}' here.";
        if (!target.activeInHierarchy) return $"'{name}' is not shown.";
        if (!button.interactable) return $"'{name}' can't be pressed.";
        button.onClick.Invoke();
        return null;
    }

    /// <summary>Runs frames until no scene load or coroutine waits: on real time, or 0.1 s a frame.</summary>
    public static void Settle(bool realTime)
    {
        var clock = Stopwatch.StartNew();
        do
        {
            if (realTime) Thread.Sleep(20);
            Engine.Frame(realTime ? (float)clock.Elapsed.TotalSeconds : 0.1f);
            clock.Restart();
        } while (Engine.busy);
    }

    /// <summary>Prints the scene and each active object as a player sees it.</summary>
    static void Print()
    {
        Console.WriteLine($"== {Engine.sceneName} ==");
        foreach (var go in Engine.objects.Where(go => go.transform.parent == null)) Print(go.transform, "  ");
    }

    static void Print(Transform shown, string indent)
    {
        var go = shown.gameObject;
        if (!go.activeSelf) return;
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        var button = go.GetComponent<Button>();
        string line = indent + go.name;
        if (text != null) line += $" \"{text.text}\"";
        if (image != null) line += $" [{image.color}{(image.sprite == null ? "" : " " + image.sprite.name)}]";
        if (button != null) line += button.interactable ? " (button)" : " (button, shut)";
        if (go.name == "panelOya") line += " at " + shown.localPosition;
        Console.WriteLine(line);
        for (int i = 0; i < shown.childCount; i++) Print(shown.GetChild(i), indent + "  ");
    }
}
