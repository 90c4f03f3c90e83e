// Stand-in for the Unity engine: time, frames, input, screen, scenes and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Host surface of the stand-in, not Unity API: the example and the tests drive the engine's frames with it.
    public static class EngineLoop
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // The key is down for the next frame only.
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void RunFrame(float seconds)
        {
            Time.time += seconds;
            Time.unscaledTime += seconds;
            Time.realtimeSinceStartup += seconds;
            Time.frameCount++;
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (Behaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (Behaviour b in Running().Where(b => b.started))
            {
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.Send("Update");
                }
            }
            Coroutine.Resume(false);
            foreach (Camera cam in Running().OfType<Camera>())
            {
                RenderTexture src = new RenderTexture(Screen.width, Screen.height, 24);
                Array.Fill(src.pixels, cam.backgroundColor);
                foreach (Component c in cam.gameObject.components.ToArray())
                {
                    RenderTexture dest = new RenderTexture(Screen.width, Screen.height, 24);
                    if (c.Send("OnRenderImage", src, dest))
                    {
                        src = dest;
                    }
                }
            }
            Coroutine.Resume(true);
            Input.down.Clear();
        }

        static Behaviour[] Running()
        {
            return GameObject.all.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.enabled).ToArray();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public enum LogType
    {
        /// <summary>
        /// Log is 1 in this stub; in Unity it is 3, with Assert and Warning between Error and Log.
        /// </summary>
        Error,
        Log
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        // The host runs as the Android device; a test may set another platform.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Error ? "[Error] " + text : text);
            if (logMessageReceived != null)
            {
                // The stack trace passed to listeners is always empty in this stub, whereas Unity
                // passes the caller's stack trace.
                logMessageReceived(text, "", type);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Write(message, LogType.Log);
        }

        public static void LogError(object message)
        {
            Application.Write(message, LogType.Error);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Application.Write(string.Format(format, args), LogType.Log);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// maxInclusive is never returned in this stub, because NextDouble stays below 1; Unity's
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class LayerMask
    {
        static string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Every object not kept across loads goes; the scene's own objects are the host's to build again.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null && !go.kept).ToArray())
            {
                Object.Destroy(go);
            }
            Debug.Log("LoadScene " + sceneBuildIndex);
        }
    }
}
