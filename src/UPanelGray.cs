/*
 * Grays out a set of UI graphics and disables a set of selectables together. images and colors are
 * parallel lists kept index for index. SetGray passes the state to each graphic that implements
 * IGrayable and sets interactable to the opposite on each selectable. Before Start, SetGray only
 * records the flag, and Start applies it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class UPanelGray : MonoBehaviour
{
    [DoNotToLua]
    public List<Graphic> images;

    /// <summary>
    /// Holds one color per entry in images, at the same index.
    /// </summary>
    private List<Color> colors;

    [DoNotToLua]
    public List<Selectable> selectables;

    [Tooltip("whether is gray")]
    public bool isGray = false;
    private bool isStart = false;
    /// <summary>
    /// Shared by all instances and made once, from the UI/TGUIGraphic shader, by the first Awake.
    /// </summary>
    public static Material imageMat = null;

    void Awake()
    {
        if (imageMat == null)
        {
            imageMat = new Material(Shader.Find("UI/TGUIGraphic"));
            imageMat.name = "TGUIGraphic";
        }
        if (images == null)
        {
            images = new List<Graphic>();
        }
        colors = new List<Color>();
        // After a null is removed, i is not incremented, so the next graphic is checked at the
        // same index and colors stays aligned.
        for (int i = 0; i < images.Count;)
        {
            Graphic img = images[i];
            if (img == null)
            {
                images.RemoveAt(i);
                continue;
            }
            colors.Add(img.color);
            ++i;
        }
    }

    void Start()
    {
        isStart = true;
        SetGray(isGray);
    }

    /// <summary>
    /// Replaces images with every Graphic on this object and its children, and resets each stored
    /// color to white.
    /// </summary>
    public void UpdateGraphics()
    {
        Graphic[] gs = this.gameObject.GetComponentsInChildren<Graphic>();
        images
            = new List<Graphic>(gs);
        if (colors != null)
        {
            colors.Clear();
        }
        else
        {
            colors = new List<Color>();
        }
        for (int i = 0,max=images.Count;i < max;)
        {
            if (images[i] == null)
            {
                images.RemoveAt(i);
                continue;
            }
            colors.Add(Color.white);
            ++i;
        }
    }

    public void AddGraphic(Graphic img)
    {
        AddGraphic(img, img.color);
    }

    public void AddGraphic(Graphic img, Color color)
    {
        if (!isStart)
        {
            // Before Start this reruns Awake, which rebuilds colors from the graphics' current
            // colors.
            Awake();
        }
        // Realigns colors with images first: 5 colors for 3 images drops the last 2, while 3
        // colors for 5 images appends the colors of images 3 and 4.
        int miss = colors.Count - images.Count;
        if (miss > 0)
        {
            colors.RemoveRange(colors.Count - miss, miss);
        }
        else if (miss < 0)
        {
            for (int i = colors.Count; i < images.Count; ++i)
            {
                colors.Add(images[i].color);
            }
        }
        int index = images.IndexOf(img);
        if (index == -1)
        {
            images.Add(img);
            colors.Add(color);
        }
        else
        {
            // A graphic that is already listed only gets its stored color replaced.
            colors[index] = color;
        }
        SetGray(isGray);
    }

    public int RemoveGraphic(Graphic img)
    {
        int index = images.IndexOf(img);
        if (index >= 0)
        {
            images.RemoveAt(index);
            colors.RemoveAt(index);
        }
        // Returns the removed index, or -1 if the graphic wasn't listed.
        return index;
    }

    public void RemoveMissImg()
    {
        if (!isStart)
        {
            return;
        }
        // Runs backwards so RemoveAt doesn't skip entries; the bool test also catches destroyed
        // Unity objects.
        for (int i = images.Count - 1;i >= 0;--i)
        {
            if (!images[i])
            {
                images.RemoveAt(i);
                colors.RemoveAt(i);
            }
        }
    }

    public void SetGray(bool v)
    {
        isGray = v;
        if (!isStart)
        {
            return;
        }
        Graphic img;
        Selectable selectTemp;
        for (int i = 0; i < images.Count; i++)
        {
            img = images[i];
            if (img)
            {
                TButton ti = img.GetComponent<TButton>();
                if (ti != null)
                {
                    // Graphics on a TButton whose transition is Animation are skipped.
                    if (ti.transition == Selectable.Transition.Animation)
                    {
                        continue;
                    }
                }
                IGrayable grayable = img as IGrayable;
                if (grayable != null)
                {
                    // ChangeGray receives 1 for gray and 0 for normal.
                    grayable.ChangeGray(v ? 1 : 0);
                }
            }
        }
        for (int j = 0; j < selectables.Count; j++)
        {
            selectTemp = selectables[j];
            if (selectTemp)
            {
                if (selectTemp is TButton)
                {
                    ((TButton)selectTemp).interactable = !v;
                }
                else
                {
                    selectTemp.interactable = !v;
                }
            }
        }
    }
}
