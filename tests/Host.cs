using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes afresh and drives them with the typed commands a person would use.
/// </summary>
static class Host
{
    public static StringWriter Output;

    /// <summary>saved: PlayerPrefs as "key=value key=value"; saveFile keeps them for a restart.</summary>
    public static void Start(int scene, string saved = "", string saveFile = null)
    {
        Engine.Reset();
        Engine.UseSaveFile(saveFile);
        GameData.DataLoaded = false;
        foreach (string pair in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            PlayerPrefs.SetString(pair.Split('=')[0], pair.Split('=')[1]);
        }
        Output = new StringWriter();
        Console.SetOut(Output);
        Program.Setup();
        Engine.StartScene(scene);
        // The Game scene started without the menu reloads itself once its data is loaded.
        Engine.Frame();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Execute(command);
        }
    }

    public static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static bool Shown(string name)
    {
        return Object.FindObjectsOfType<Transform>().Any(t => t.name == name);
    }

    public static string Text(string name)
    {
        return Object.FindObjectsOfType<Text>().First(t => t.name == name).text;
    }

    public static int Count(string text)
    {
        return Output.ToString().Split('\n').Count(line => line.Contains(text));
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
