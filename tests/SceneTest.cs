using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and reads what the stand-in logs.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(log);
        Time.timeScale = 1;
        globalCS.gGameState = 0;
        Program.AddScenes();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Run(0);
    }

    protected static void Click(string method)
    {
        Program.Click(method);
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>
    /// How many logged lines start with the text.
    /// </summary>
    protected int Count(string start)
    {
        return log.ToString().Split('\n').Count(line => line.StartsWith(start));
    }

    protected void ClearLog()
    {
        log.GetStringBuilder().Clear();
    }
}
