// The host's part: builds the objects a scene would hold, starts the Lua stand-in, runs the Lua file named
// as the first argument, then runs the engine's frames for three seconds. The log shows what happened.
using System;
using System.IO;
using MoonSharp.Interpreter;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

class Program
{
    static void Main(string[] args)
    {
        GameObject cameraObject = new GameObject("Main Camera", typeof(Camera), typeof(ScreenCaptureProvider));
        new GameObject("EventSystem", typeof(EventSystem));

        GameObject bannerObject = new GameObject("Banner", typeof(RectTransform));
        // Kept inactive until adid and ID are set, so whatever the slot does when its object
        // becomes active already sees both values.
        bannerObject.SetActive(false);
        bannerObject.transform.SetParent(cameraObject.transform);
        RectTransform rect = (RectTransform)bannerObject.transform;
        rect.position = new Vector3(540, 175, 0);
        rect.sizeDelta = new Vector2(600, 150);
        IxveViaSDK_TTCSJ_Banner slot = bannerObject.AddComponent<IxveViaSDK_TTCSJ_Banner>();
        slot.adid = "945000001";
        slot.ID = "MainBanner";
        // The callback is a static field of the banner type, so it is set once for the type rather
        // than for this slot.
        IxveViaSDK_TTCSJ_Banner.callback = (adid, id, e) => Debug.Log("banner slot " + id + " (" + adid + "): " + e);
        bannerObject.SetActive(true);

        GameObject textObject = new GameObject("Dialog", typeof(TText));
        TypewriterEffect typewriter = textObject.AddComponent<TypewriterEffect>();
        typewriter.SetFullText("Hello, <color=#ffcc00>traveller</color>!");
        typewriter.onFinish = () => Debug.Log("typed: " + textObject.GetComponent<TText>().text);

        RenderTexture capture = new RenderTexture(Screen.width, Screen.height, 24);
        ScreenCaptureProvider.GetScreenTexture(capture, () => Debug.Log("screen captured"));

        LuaState lua = new LuaState();
        lua["banner"] = IxveViaSDK_TTCSJ.instance.CreateBannerAD("945000002", 0, 0, 600, 150, null, null);
        // The success handler stores the loaded video as the Lua global video, which the script
        // run below can read if the load has answered by then.
        IxveViaSDK_TTCSJ.instance.LoadAwardVideo("945000003", "player-1", "Gold", 10, "", v => lua["video"] = v, () => Debug.LogError("no reward video"));
        if (args.Length > 0)
        {
            try
            {
                // MoonSharp reports both syntax and runtime errors as InterpreterException
                // subclasses, and DecoratedMessage adds the source position; an unreadable file
                // throws a different exception, which is not caught here.
                lua.doString(File.ReadAllText(args[0]));
            }
            catch (InterpreterException e)
            {
                Debug.LogError(e.DecoratedMessage);
            }
        }

        // 180 frames of 1/60 s each give three seconds of engine time.
        for (int frame = 1; frame <= 180; frame++)
        {
            EngineLoop.RunFrame(1f / 60);
            // The device's part: Java answers the MobLink requests by message to the receiver.
            GameObject mobLink = GameObject.Find("SDK_MOBLINK");
            // The receiver exists only if something, such as the script, has made the MobLink
            // singleton, which renames its object SDK_MOBLINK. At frame 30, half a second in, both
            // answers arrive together: first the success handler of GetMobID, then the restore.
            if (frame == 30 && mobLink != null)
            {
                mobLink.SendMessage("GetMobIDCallBack", "mob-" + frame);
                mobLink.SendMessage("RestoreCallBack", "{\"scene\":\"shop\"}");
            }
        }
    }
}
