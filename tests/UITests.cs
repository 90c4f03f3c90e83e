/*
 * Runs the UI and rendering components under the simulated frames of Engine. The UV test shows
 * that one default frame lasts 0.25 s: 2 frames at uSpeed 1 give an offset of 0.5. The typewriter
 * tests check how fast characters appear, how rich-text tags are kept whole, and how finishing,
 * resetting and re-enabling behave. The gray tests check that a shader keyword is toggled, that
 * panel materials change one frame late and that selectables are switched. The remaining tests
 * cover UV scrolling and a one-shot screen capture into a RenderTexture.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UITests
{
    public UITests()
    {
        Engine.Reset();
    }

    static TypewriterEffect Typewriter(string text, int charsPerSecond, out TText label)
    {
        // The label and the typewriter share one GameObject. The rate is set before SetFullText.
        GameObject go = new GameObject("dialog", typeof(TText));
        label = go.GetComponent<TText>();
        TypewriterEffect typewriter = go.AddComponent<TypewriterEffect>();
        typewriter.charsPerSecond = charsPerSecond;
        typewriter.SetFullText(text);
        return typewriter;
    }

    [Fact]
    public void TypewriterRevealsTextWithWholeTags()
    {
        TText label;
        // At 4 chars/s with 0.25 s frames, one visible character appears per frame, and tag
        // characters are not counted.
        TypewriterEffect typewriter = Typewriter("ab<b>cd</b>e", 4, out label);
        int finished = 0;
        typewriter.onFinish = () => finished++;
        List<string> shown = new List<string>();
        for (int i = 0; i < 5; i++)
        {
            Engine.Frames(1);
            shown.Add(label.text);
        }
        // In the third frame, "c" is shown inside the opening tag with the closing tag added, so
        // the markup stays balanced.
        Assert.Equal(new[] { "a", "ab", "ab<b>c</b>", "ab<b>cd</b>", "ab<b>cd</b>e" }, shown);
        // onFinish fires exactly once, and the effect then becomes inactive.
        Assert.Equal(1, finished);
        Assert.False(typewriter.isActive);

        // Resetting shows the first character at once and makes the effect active again.
        typewriter.ResetToBeginning();
        Assert.Equal("a", label.text);
        Assert.True(typewriter.isActive);
        Engine.Frames(5);
        // Disabling and re-enabling the object starts the reveal again from the beginning, so one
        // frame later only "a" is shown.
        typewriter.gameObject.SetActive(false);
        typewriter.gameObject.SetActive(true);
        Engine.Frames(1);
        Assert.Equal("a", label.text);

        // A '<' with no closing '>' is not held back as a tag, and after two frames the whole text
        // is shown.
        TypewriterEffect unclosed = Typewriter("a<bcd", 4, out label);
        unclosed.ResetToBeginning();
        Assert.Equal("a", label.text);
        Engine.Frames(2);
        Assert.Equal("a<bcd", label.text);
    }

    [Fact]
    public void TypewriterFinishSpeedsUpAndRateFollowsTime()
    {
        TText label;
        TypewriterEffect typewriter = Typewriter("", 1, out label);
        // The rate is derived from the length and the time: 8 characters in 2 s gives 4 chars/s.
        typewriter.SetFullTextWithTime("abcdefgh", 2f);
        Assert.Equal(4, typewriter.charsPerSecond);
        int finished = 0;
        typewriter.onFinish = () => finished++;
        Engine.Frames(1);
        Assert.Equal("a", label.text);
        // Finish does not complete at once. The next frame, 0.5 s long, shows all the text and
        // fires onFinish once.
        typewriter.Finish();
        Assert.Equal(0, finished);
        Engine.Frames(1, 0.5f);
        Assert.Equal("abcdefgh", label.text);
        Assert.Equal(1, finished);
        // Restart leaves charsPerSecond at 15 and shows the first character again.
        typewriter.Restart();
        Assert.Equal(15, typewriter.charsPerSecond);
        Assert.Equal("a", label.text);
    }

    [Fact]
    public void U3DGraySwitchesTheGrayKeyword()
    {
        GameObject go = new GameObject("stone", typeof(MeshRenderer));
        U3DGray gray = go.AddComponent<U3DGray>();
        Material mat = go.GetComponent<MeshRenderer>().material;
        // SetGray switches the _GRAY keyword on the renderer's material.
        gray.SetGray(true);
        Assert.True(mat.IsKeywordEnabled("_GRAY"));
        gray.SetGray(false);
        Assert.False(mat.IsKeywordEnabled("_GRAY"));
    }

    [Fact]
    public void PanelGrayTurnsGraphicsAndSelectablesGray()
    {
        GameObject panel = new GameObject("panel");
        TText title = new GameObject("title", typeof(TText)).GetComponent<TText>();
        GameObject buttonObject = new GameObject("button", typeof(TText), typeof(TButton));
        TButton animated = buttonObject.GetComponent<TButton>();
        animated.transition = Selectable.Transition.Animation;
        Button plain = new GameObject("plain", typeof(Button)).GetComponent<Button>();
        title.transform.SetParent(panel.transform);
        buttonObject.transform.SetParent(panel.transform);
        UPanelGray gray = panel.AddComponent<UPanelGray>();
        gray.selectables = new List<Selectable> { animated, plain };
        // Collects the Graphics under the panel, title and then the button's TText. The plain
        // button is not a child, so it is not collected.
        gray.UpdateGraphics();
        Assert.Equal(new Graphic[] { title, buttonObject.GetComponent<TText>() }, gray.images);
        Assert.Equal("UI/TGUIGraphic", UPanelGray.imageMat.shader.name);

        // Turning gray makes the selectables non-interactable at once, but the material is applied
        // only on the next frame.
        gray.SetGray(true);
        Assert.Null(title.material);
        Engine.Frames(1);
        Assert.Same(UPanelGray.imageMat, title.material);
        // The TText on the button with an Animation transition keeps a null material.
        Assert.Null(buttonObject.GetComponent<TText>().material);
        Assert.False(animated.interactable || plain.interactable);

        // Turning gray off clears the material and restores interactable at once.
        gray.SetGray(false);
        Assert.Null(title.material);
        Assert.True(animated.interactable && plain.interactable);
    }

    [Fact]
    public void PanelGrayKeepsItsGraphicsList()
    {
        UPanelGray gray = new GameObject("panel").AddComponent<UPanelGray>();
        gray.selectables = new List<Selectable>();
        TText a = new GameObject("a", typeof(TText)).GetComponent<TText>();
        TText b = new GameObject("b", typeof(TText)).GetComponent<TText>();
        // isGray is set first, so graphics added afterwards receive the gray material on the next
        // frame.
        gray.isGray = true;
        gray.AddGraphic(a);
        gray.AddGraphic(b, Color.white);
        // Adding a graphic twice keeps a single entry, so the list stays a, b.
        gray.AddGraphic(a);
        Engine.Frames(1);
        Assert.Same(UPanelGray.imageMat, b.material);
        Assert.Equal(new Graphic[] { a, b }, gray.images);
        // RemoveGraphic returns the index it removed, or -1 when the graphic is not in the list.
        Assert.Equal(0, gray.RemoveGraphic(a));
        Assert.Equal(-1, gray.RemoveGraphic(a));
        Object.Destroy(b.gameObject);
        // Drops entries whose objects have been destroyed.
        gray.RemoveMissImg();
        Assert.Empty(gray.images);
    }

    [Fact]
    public void UVAnimationScrollsWithTime()
    {
        GameObject go = new GameObject("water", typeof(MeshRenderer));
        UVAnimation uv = go.AddComponent<UVAnimation>();
        uv.uSpeed = 1f;
        uv.vSpeed = -2f;
        // The offset is speed times elapsed time: 2 frames × 0.25 s gives (1 × 0.5, -2 × 0.5) =
        // (0.5, -1).
        Engine.Frames(2);
        Vector2 offset = go.GetComponent<MeshRenderer>().material.GetTextureOffset("_MainTex");
        Assert.Equal(new[] { 0.5f, -1f }, new[] { offset.x, offset.y });
    }

    [Fact]
    public void ScreenCaptureCopiesTheNextFrame()
    {
        Camera cam = new GameObject("Main Camera", typeof(Camera), typeof(ScreenCaptureProvider)).GetComponent<Camera>();
        cam.backgroundColor = new Color(1f, 0f, 0f, 1f);
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
        int captured = 0;
        // The callback runs once within two frames, and by then every pixel holds the camera's red
        // background.
        ScreenCaptureProvider.GetScreenTexture(rt, () => captured++);
        Engine.Frames(2);
        Assert.Equal(1, captured);
        Assert.All(rt.pixels, p => Assert.Equal(cam.backgroundColor, p));
        // Later frames do not refresh rt, so it still holds red after the background turns blue.
        cam.backgroundColor = new Color(0f, 0f, 1f, 1f);
        Engine.Frames(1);
        Assert.All(rt.pixels, p => Assert.Equal(new Color(1f, 0f, 0f, 1f), p));
    }
}
