/*
 * Keeps up to cacheNum express banners requested behind a UI rectangle and shows the head of the
 * queue while the component is enabled. Enabling waits any delay set by SetDelayNextShow, may swap
 * a long-shown banner for the next ready one, shows or Checks, then Create requests more. Each
 * finished render triggers Check and another Create until the queue is full. A failed banner is
 * dropped and a replacement requested half a second later. Disabling hides the shown banner, and
 * destruction destroys all queued ones.
 */
using ByteDance.Union;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[SLua.CustomLuaClass]
public class IxveViaSDK_TTCSJ_Banner : MonoBehaviour
{
    public string adid = "";
    /// <summary>
    /// Shared by every instance: banner events are reported with this component's adid and ID.
    /// </summary>
    public static Action<string, string, string> callback;
    public string ID = "None";
    private List<IxveViaSDK_CSJ_BannerNative> queue = new List<IxveViaSDK_CSJ_BannerNative>();
    public static int cacheNum = 2;

    private IxveViaSDK_CSJ_BannerNative curUsing;
    private float nextDelay = 0;
    void Start()
    {
    }
    private bool isInit = false;
    private bool isActive = false;
    private Camera _camera = null;

    public Camera GetCamera()
    {
        if (_camera == null)
        {
            _camera = GetComponentInParent<Camera>();
        }

        return _camera;
    }

    public void SetDelayNextShow(float t)
    {
        nextDelay = t;
    }
    void OnEnable()
    {
        StartCoroutine(OnEnableShow());
    }
    IEnumerator OnEnableShow()
    {
        // The delay is consumed once: nextDelay is reset, so a later enable shows without waiting.
        var t = nextDelay;
        if(t > 0)
        {
            nextDelay = 0;
            yield return new WaitForSeconds(t);
        }
        isActive = true;
        // Rotates only when the current banner has accumulated more than its show limit and the
        // second queued banner is ready; the first entry is destroyed and removed, and the next
        // becomes current.
        if (curUsing != null && curUsing.isCached && curUsing.CheckTimeEnough() && queue.Count > 1)
        {
            var banner = queue[1]; 
            if (banner.isCached)
            {
                Debug.Log(Time.frameCount + "[MINI_BANNER] USE NEXT  GUID is " + banner.GUID);

                curUsing.Destory();
                queue.RemoveAt(0);
                curUsing = queue[0];
            }
        }
        if (curUsing != null && curUsing.isCached)
        {
            curUsing.Show();
        }
        else
        {
            Check();
        }
        // Before the first YieldCreate finishes, the request waits for the end of a frame; after
        // that, Create runs at once.
        if (isInit)
        {
            Create();
        }
        else
        {
            StartCoroutine(YieldCreate());
        }

    }
    void OnDisable()
    {
        isActive = false;
        if (curUsing != null && curUsing.isShow)
        {
            Debug.Log(Time.frameCount + "[MINI_BANNER] Hide Cur GUID is " + curUsing.GUID );
           curUsing.Hide();
        }
    }

    void OnDestroy()
    {
        for(int i = 0 ; i < queue.Count ;i ++)
        {
            queue[i].Destory();
        }
    }
    void Check()
    {
        Debug.Log("Check1 " + gameObject.activeSelf.ToString() + " " + isActive.ToString());
        if (gameObject != null && gameObject.activeSelf && isActive)
        {
            Debug.Log("Check2 " + curUsing + " " + queue.Count );

            // Picks the head of the queue only when nothing is current; a head that is not ready
            // is cleared again as current so a later Check can retry.
            if (curUsing == null && queue.Count > 0)
            {
                curUsing = queue[0];
                Debug.Log("Check3 " + curUsing.isCached.ToString() + curUsing.isShow.ToString());
                if (curUsing.isCached && !curUsing.isShow)
                {
                    curUsing.Show();
                    return;
                }
                else{
                    curUsing = null;
                }
                
            }
        }
    }

    void OnLoadComplete(IxveViaSDK_CSJ_BannerNative banner)
    {
        Debug.Log(Time.frameCount + "[MINI_BANNER] OnLoadComplete GUID is " + banner.GUID);
        // A destroyed component compares equal to null in Unity, so a banner that finishes
        // afterwards is released instead of shown, and no other is asked for.
        if(gameObject == null){
            banner.Destory();
            return;
        }else{
            Check();
        }

        
        Create();
    }

    void OnLoadError(IxveViaSDK_CSJ_BannerNative banner)
    {
        queue.Remove(banner);
        StartCoroutine(YieldCreate(0.5f));
        Debug.Log(Time.frameCount + "[MINI_BANNER] OnLoadError queue length is " + queue.Count + " GUID is " + banner.GUID);
    }
    IEnumerator YieldCreate(float t = 0f)
    {
        if(t > 0f)
            yield return new WaitForSeconds(t);
        else
            yield return new WaitForEndOfFrame();
        isInit = true;
        Create();
    }
    void OnBannerEvent(string e){
        if(callback != null){
            callback(adid, ID, e);
        }
    }
    void Create()
    {
        Rect rect = GetScreenRect();
        if (queue.Count < cacheNum)
        {
            // The y passed is measured from the top of the screen, because Unity screen points
            // start at the bottom: on a 1920 pixel screen, a rect at y 100 with height 150 gives
            // 1920 - 100 - 150 = 1670.
            IxveViaSDK_CSJ_BannerNative banner = IxveViaSDK_TTCSJ.instance.CreateBannerAD(adid, (int)rect.x, (int)(Screen.height - rect.y - rect.height),
            (int)rect.width, (int)rect.height, OnLoadComplete, OnLoadError);
            banner.eventCallBack = OnBannerEvent;
            queue.Add(banner);
            banner.StartLoad();
            Debug.Log(Time.frameCount + "[MINI_BANNER]Request Banner " + (int)rect.x + " " + (int)(Screen.height - rect.y - rect.height) + " " + (int)rect.width + " " + (int)rect.height + " GUID is " + banner.GUID);
        }
    }

    Rect GetScreenRect()
    {
        RectTransform rTransform = (RectTransform)transform;
        var worldCorners = new Vector3[4];
        rTransform.GetWorldCorners(worldCorners);
        for (var i = 0; i < worldCorners.Length; i++)
        {
            worldCorners[i] = RectTransformUtility.WorldToScreenPoint(GetCamera(), worldCorners[i]);
        }
        // Corner 0 is bottom left and corner 2 top right, so their difference gives the width and
        // height in screen pixels.
        return new Rect(worldCorners[0], worldCorners[2] - worldCorners[0]);
    }
}
