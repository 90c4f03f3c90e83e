using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class HelperTests
{
    public HelperTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void BinaryMessageReadsBackWhatWasWritten()
    {
        ByteArrayWriter w = new ByteArrayWriter();
        w.WriteInt(0x01020304);
        w.WriteShort(-2);
        w.WriteByte(7);
        w.WriteFloat(1.5f);
        w.WriteUTF("héllo");
        w.WriteBytes(new byte[] { 9, 8 });
        w.WriteLength();
        byte[] data = w.Finish();
        Assert.Equal(new byte[] { 0, 0, 0, (byte)(data.Length - 4), 1, 2, 3, 4, 0xFF, 0xFE }, data.Take(10));

        ByteArrayReader r = new ByteArrayReader();
        r.SetData(data);
        Assert.Equal(data.Length - 4, r.ReadInt());
        Assert.Equal(0x01020304, r.ReadInt());
        Assert.Equal(-2, r.ReadShort());
        Assert.Equal(7, r.ReadByte());
        Assert.Equal(1.5f, r.ReadFloat());
        Assert.Equal("héllo", r.ReadUTF());
        Assert.Equal(new byte[] { 9, 8 }, r.ReadBytes(2));
        Assert.Equal(data.Length, r.index);
    }

    [Fact]
    public void CipherGivesTheTextBack()
    {
        string secret = CustomCryptograph.Encrypt("score=100", "key");
        Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("score=100")).Length, secret.Length);
        Assert.NotEqual("score=100", Encoding.UTF8.GetString(Convert.FromBase64String(secret)));
        Assert.Equal("score=100", CustomCryptograph.Decrypt(secret, "key"));

        byte[] bytes = { 1, 2, 3, 4 };
        CustomCryptograph.Encrypt(bytes, "ab");
        Assert.Equal(new byte[] { 1 ^ 97, 2 ^ 98, 3 ^ 97, 4 ^ 98 }, bytes);
        CustomCryptograph.Decrypt(bytes, "ab");
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes);
    }

    [Fact]
    public void PoolsHandOutWhatWasPushedBack()
    {
        int made = 0;
        List<object> cleared = new List<object>();
        EasyObjectPool<object> easy = new EasyObjectPool<object>(() => { made++; return new object(); }, cleared.Add);
        object a = easy.Get();
        easy.PushBack(a);
        Assert.Same(a, easy.Get());
        object b = easy.Get();
        Assert.Equal(2, made);
        easy.Clear();
        Assert.Equal(new[] { a, b }, cleared);

        SuperObjectPool.Create<StringBuilder>(() => new StringBuilder(), o => cleared.Add(o));
        StringBuilder sb = SuperObjectPool.Get<StringBuilder>();
        SuperObjectPool.Push(sb);
        Assert.Same(sb, SuperObjectPool.Get<StringBuilder>());
        SuperObjectPool.Remove<StringBuilder>();
        Assert.Contains(sb, cleared);
        Assert.Throws<KeyNotFoundException>(() => SuperObjectPool.Get<StringBuilder>());

        List<int> list = ListPool<int>.Get();
        list.Add(1);
        ListPool<int>.Release(list);
        Assert.Same(list, ListPool<int>.Get());
        Assert.Empty(list);
    }

    [Fact]
    public void ZipOfOneFileUnzipsToItsBytes()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string file = Path.Combine(dir, "save.txt");
        File.WriteAllText(file, "level 3");
        Assert.True(LuaZipHelper.ZipFile(file, Path.Combine(dir, "save.zip")));
        Assert.Equal("level 3", Encoding.UTF8.GetString(LuaZipHelper.UnZipOneFile(File.ReadAllBytes(Path.Combine(dir, "save.zip")))));
        Assert.False(LuaZipHelper.ZipFile(Path.Combine(dir, "missing.txt"), Path.Combine(dir, "missing.zip")));
    }

    [Fact]
    public void FilesAndFolders()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string src = LuaHelper.PathCombine(dir, "src");
        Assert.Equal(dir.Replace("\\", "/") + "/src", src);
        Assert.Equal("a.lua", LuaHelper.GetPathFileName(src + "/a.lua"));
        Assert.True(LuaHelper.CheckDirectory(src + "/sub", false));
        File.WriteAllText(src + "/a.lua", "1");
        File.WriteAllText(src + "/sub/b.lua", "2");
        Assert.True(LuaHelper.CheckDirectory(src, false));
        Assert.True(LuaHelper.FileExists(src + "/a.lua"));

        string dst = LuaHelper.PathCombine(dir, "dst");
        LuaHelper.CheckDirectory(dst, false);
        File.WriteAllText(dst + "/a.lua", "old");
        Assert.True(LuaHelper.CopyDirectory(src, dst));
        Assert.Equal("1", File.ReadAllText(dst + "/a.lua"));
        Assert.Equal("2", File.ReadAllText(dst + "/sub/b.lua"));
        Assert.False(LuaHelper.CopyDirectory(dir + "/missing", dir + "/copy"));
        Assert.False(LuaHelper.DirectoryExists(dir + "/copy"));

        Assert.True(LuaHelper.CheckDirectory(src, true));
        Assert.True(LuaHelper.DirectoryExists(src));
        Assert.Empty(Directory.GetFileSystemEntries(src));
        Assert.True(LuaHelper.FileDelete(dst + "/a.lua"));
        Assert.False(LuaHelper.FileExists(dst + "/a.lua"));
    }

    [Fact]
    public void NumbersAndText()
    {
        Assert.Equal(new[] { 12, 3, 7, 6, 1, -4 }, new[] { LuaHelper.BitSHL(3, 2), LuaHelper.BitSHR(13, 2), LuaHelper.BitOR(5, 2), LuaHelper.BitXOR(5, 3), LuaHelper.BitAND(5, 3), LuaHelper.BitNOT(3) });
        Assert.Equal("好", LuaHelper.ConvertUnicodeToString(0x597D));
        Assert.Equal("a+b%26c%3D%E5%A5%BD", LuaHelper.EscapeURL("a b&c=好"));
        Assert.Equal("a b&c=好", LuaHelper.UnEscapeURL("a+b%26c%3D%E5%A5%BD"));
        Assert.InRange(LuaHelper.GetMillisecond(), (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds - 1000, (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
        Assert.All(Enumerable.Range(0, 50).Select(i => LuaHelper.RandomFloat(2f, 3f)), f => Assert.InRange(f, 2f, 3f));
        GUIUtility.systemCopyBuffer = "invite-42";
        Assert.Equal("invite-42", LuaHelper.GetClipBoardString());
    }

    [Fact]
    public void ConfigListsComeFromAppConfig()
    {
        Assert.Equal(new[] { "config/GameConfig", "config/ItemConfig" }, LuaHelper.GetAllLuaConfigs());
        Assert.Equal(new[] { "LoginMediator", "MainMediator" }, LuaHelper.GetAllMediators());
    }

    [Fact]
    public void FramesAndKeysReachListeners()
    {
        EventSystem es = new GameObject("EventSystem").AddComponent<EventSystem>();
        int updates = 0, esc = 0, enter = 0;
        LuaHelper.ListenUpdate(() => updates++);
        LuaHelper.ListenEsc(() => esc++);
        LuaHelper.ListenEnter(() => enter++);
        Engine.Frames(3);
        EngineLoop.PressKey(KeyCode.Escape);
        Engine.Frames(1);
        Assert.Equal(new[] { 4, 1, 0 }, new[] { updates, esc, enter });
        EngineLoop.PressKey(KeyCode.Return);
        Engine.Frames(2);
        Assert.Equal(new[] { 6, 1, 1 }, new[] { updates, esc, enter });

        LuaHelper.CloseInput();
        Assert.False(es.enabled);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.PressKey(KeyCode.Return);
        Engine.Frames(1);
        LuaHelper.OpenInput();
        Assert.True(es.enabled);
        Assert.Equal(new[] { 1, 1 }, new[] { esc, enter });
    }

    [Fact]
    public void SetLayerReachesEveryChild()
    {
        GameObject root = new GameObject("root");
        GameObject child = new GameObject("child");
        child.transform.SetParent(root.transform);
        LuaHelper.SetLayer(root.transform, "UI");
        Assert.Equal(new[] { 5, 5 }, new[] { root.layer, child.layer });
        LuaHelper.SetLayer(root.transform, "NoSuchLayer");
        Assert.Equal(-1, child.layer);
    }

    [Fact]
    public void ReStartDestroysSingletonsAndReloads()
    {
        Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
        GameObject sceneObject = new GameObject("hud");
        IxveViaSDK_TT before = IxveViaSDK_TT.instance;
        LuaHelper.ReStart();
        Assert.Equal(1000, cam.depth);
        Assert.True(before == null);
        Assert.True(sceneObject == null);
        Assert.NotSame(before, IxveViaSDK_TT.instance);
        Assert.True(Engine.Logged("LoadScene 0"));

        LuaHelper.SetBuglyStatus("open-7");
        Assert.Equal("open-7", BuglyAgent.userId);
    }
}
