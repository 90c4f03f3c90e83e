/*
 * Static helpers for Lua scripts: turning input on and off through the current EventSystem, file
 * and path wrappers, bit operations, clipboard access, URL escaping and a scene restart. One
 * instance, fetched from SingtonMng, holds the Esc, Enter and per-frame callbacks added by the
 * Listen methods and invokes them from its Update.
 */
using System;
using System.IO;
using System.Text;
using SLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

[CustomLuaClass]
public class LuaHelper : MonoBehaviour, ISington
{
    /// <summary>
    /// These are multicast delegates, and each Listen call adds one more subscriber, so a function
    /// added twice runs twice.
    /// </summary>
    private Action enterKeyDown;
    private Action escKeyDown;
    private Action eventUpdate;

    public static float RandomFloat(float a, float b)
    {
        return UnityEngine.Random.Range(a, b);
    }

    /// <summary>
    /// Captured on the first CloseInput or OpenInput call; later calls keep toggling that same
    /// EventSystem even if EventSystem.current changes.
    /// </summary>
    static EventSystem cacheES = null;
    /// <summary>
    /// Besides disabling UI events, this flag stops the Esc and Enter callbacks in Update, though
    /// per-frame callbacks still run.
    /// </summary>
    private static bool isCloseInput = false;

    //是否模拟弱网
    public static bool isSimualteWeakNet = false;
    public static void CloseInput()
    {
        isCloseInput = true;
        if (cacheES == null)
        {
            cacheES = EventSystem.current;
        }
        cacheES.enabled = false;
    }

    public static void SetLayer(Transform t, string name)
    {
        Transform[] ts = t.GetComponentsInChildren<Transform>();
        foreach (Transform item in ts)
        {
            item.gameObject.layer = LayerMask.NameToLayer(name);
        }
    }

    public static void OpenInput()
    {
        isCloseInput = false;
        if (cacheES == null)
        {
            cacheES = EventSystem.current;
        }
        cacheES.enabled = true;
    }

    public static void ReStart()
    {
        // Sets the depth of the camera named Main Camera, then destroys the singletons and reloads
        // the scene at build index 0.
        GameObject.Find("Main Camera").GetComponent<Camera>().depth = 1000;
        SingtonMng.Destroy();
        SceneManager.LoadScene(0);
    }

    private static DateTime UnixEpoch = new DateTime(1970, 1, 1);
    public static double GetMillisecond()
    {
        // Gives the milliseconds since the Unix epoch in UTC as a double with a fractional part.
        var timeSpan = DateTime.UtcNow - UnixEpoch;
        return timeSpan.TotalMilliseconds;
    }

    public static string PathCombine(string a, string b)
    {
        // Forces forward slashes throughout: on Windows, PathCombine("a\\b", "c") gives "a/b/c".
        return Path.Combine(a, b).Replace("\\", "/");
    }

    public static string[] GetAllLuaConfigs()
    {
        return AppConfig.instance.allLuaConfig;
    }

    public static string[] GetAllMediators()
    {
        return AppConfig.instance.allMediators;
    }

    public static bool CheckDirectory(String p, bool delete)
    {
        return QuickAcessUtils.CheckDirectory(p, delete);
    }

    public static String GetPathFileName(String p)
    {
        return Path.GetFileName(p);
    }

    public static bool FileExists(String p)
    {
        return File.Exists(p);
    }

    public static bool FileDelete(String p)
    {
        // File.Delete does not throw for a missing file, so that case also returns true; other
        // errors are logged and give false.
        try
        {
            File.Delete(p);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    public static bool DirectoryExists(String p)
    {
        return Directory.Exists(p);
    }

    public static bool CopyDirectory(String from, String to)
    {
        return QuickAcessUtils.CopyDirectory(from, to);
    }

    public static void ListenUpdate(Action fun)
    {
        LuaHelper l = SingtonMng.GetMono<LuaHelper>();
        l.eventUpdate += fun;
    }

    public static void ListenEsc(Action fun)
    {
        LuaHelper l = SingtonMng.GetMono<LuaHelper>();
        l.escKeyDown += fun;
    }

    public static void ListenEnter(Action fun)
    {
        LuaHelper l = SingtonMng.GetMono<LuaHelper>();
        l.enterKeyDown += fun;
    }

    public void SingtonInit()
    {
    }

    public static void SetBuglyStatus(string open_id)
    {
        BuglyAgent.SetUserId(open_id);
    }
    public static string GetClipBoardString()
    {
        return GUIUtility.systemCopyBuffer;
    }

    public static string ConvertUnicodeToString(short num)
    {
        // BitConverter emits the short in host byte order and Encoding.Unicode decodes UTF-16
        // little-endian, so on a little-endian host 0x0041 yields "A".
        return Encoding.Unicode.GetString(BitConverter.GetBytes(num));
    }
    /// <summary>
    /// Esc is handled before Enter, and each key fires only on the frame it goes down.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (escKeyDown != null && !isCloseInput)
            {
                escKeyDown();
            }
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (enterKeyDown != null && !isCloseInput)
            {
                enterKeyDown();
            }
        }

        if (eventUpdate != null)
        {
            eventUpdate();
        }
    }

    public static int BitSHL(int num, int i)
    {
        // C# uses only the low 5 bits of the shift count, so a shift by 33 is a shift by 1.
        return num << i;
    }

    public static int BitSHR(int num, int i)
    {
        // This is an arithmetic shift that keeps the sign: BitSHR(-8, 1) is -4.
        return num >> i;
    }

    public static int BitOR(int a, int b)
    {
        return a | b;
    }

    public static int BitXOR(int a, int b)
    {
        return a ^ b;
    }

    public static int BitAND(int a, int b)
    {
        return a & b;
    }

    public static int BitNOT(int num)
    {
        return ~num;
    }
    void OnDestroy()
    {
        // Drops the key callbacks along with the instance.
        enterKeyDown = null;
        escKeyDown = null;
    }

    /// <summary>
    /// Unity原生的URL转义方法
    /// </summary>
    /// <param name="url">想要转义的字符串</param>
    /// <returns>转译之后的url</returns>
    public static string EscapeURL(string url)
    {
        return UnityWebRequest.EscapeURL(url);
    }

    /// <summary>
    /// Unity原生的URL反转义的方法。
    /// </summary>
    /// <param name="url">需要逆转译的url</param>
    /// <returns>逆转译之后的字符串</returns>
    public static string UnEscapeURL(string url)
    {
        return UnityWebRequest.UnEscapeURL(url);
    }
}
