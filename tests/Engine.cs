using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no singletons, reads the log and runs frames on the engine stand-in.
static class Engine
{
    public static List<string> log = new List<string>();

    static Engine()
    {
        Application.logMessageReceived += (text, stackTrace, type) => log.Add(text);
    }

    public static void Reset()
    {
        SingtonMng.Destroy();
        SceneManager.LoadScene(0);
        log.Clear();
    }

    public static void Frames(int count, float seconds = 0.25f)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(seconds);
        }
    }

    public static bool Logged(string text)
    {
        return log.Exists(line => line.Contains(text));
    }
}
