/*
 * Queues render textures and callbacks in static fields. The next OnRenderImage on any instance
 * copies its frame into every queued texture, runs the callbacks once, then empties both lists, so
 * each request is served a single time.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenCaptureProvider : MonoBehaviour
{
    private static List<RenderTexture> rts = new List<RenderTexture>();
    private static System.Action allCB = null;

    public static void GetScreenTexture(RenderTexture rt, System.Action cb)
    {
        rts.Add(rt);
        if (cb != null)
        {
            allCB += cb;
        }
    }

    private void Start()
    {
    }

    private void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // Passing the frame through first keeps the camera's own output unchanged.
        Graphics.Blit(src, dest);
        for (int i = 0; i < rts.Count; ++i)
        {
            Graphics.Blit(dest, rts[i]);
        }
        if (allCB != null)
        {
            allCB();
        }
        allCB = null;
        rts.Clear();
    }
}
