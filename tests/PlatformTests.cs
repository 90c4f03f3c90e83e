/*
 * Checks the native-bridge singletons without a device. Engine logs every call that would cross
 * into Java or a plugin, and the tests look for it with Engine.Logged. Native replies are
 * simulated with SendMessage to the named receiver objects, or by advancing frames with
 * Engine.Frames.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SignInWithApple;
using Xunit;

public class PlatformTests
{
    public PlatformTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void TrackingReachesJava()
    {
        IxveViaSDK_TT tt = IxveViaSDK_TT.instance;
        // Pins the name of the GameObject that hosts the singleton.
        Assert.Equal("SDK_TT", tt.gameObject.name);
        tt.Report("{\"event\":\"pay\"}");
        tt.SetUserID("u1");
        tt.ClearUserID();
        Assert.True(Engine.Logged("com.ixvevia.ixvevia_tt.TTADTrackAPI.UpdateEvent({\"event\":\"pay\"})"));
        Assert.True(Engine.Logged("TTADTrackAPI.SetUserId(u1)"));
        Assert.True(Engine.Logged("TTADTrackAPI.ClearUserId()"));
    }

    [Fact]
    public void WeChatLoginAnswerReachesTheLastCallback()
    {
        List<string> first = new List<string>(), second = new List<string>();
        IxveViaSDK_WeChat.instance.Login(first.Add);
        // The second Login replaces the stored callback, so the reply reaches only the second
        // list.
        IxveViaSDK_WeChat.instance.Login(second.Add);
        Assert.True(Engine.Logged("WxLoginAPI.Login(SDK_WECHAT, LoginCallBack)"));
        GameObject.Find("SDK_WECHAT").SendMessage("LoginCallBack", "code-9");
        Assert.Empty(first);
        Assert.Equal(new[] { "code-9" }, second);

        IxveViaSDK_WeChat.instance.Logout();
        IxveViaSDK_WeChat.instance.ShareImage("/shot.png", 1);
        Assert.True(Engine.Logged("WxLoginAPI.Logout()"));
        // ShareImage called with two arguments logs a third argument of 0.
        Assert.True(Engine.Logged("WxLoginAPI.ShareImage(/shot.png, 1, 0)"));
        Assert.False(IxveViaSDK_WeChat.instance.isInstalled());
    }

    [Fact]
    public void AppleLoginRunsThePluginOnIOSAlone()
    {
        List<string> answers = new List<string>();
        // Off iOS, Login does not touch the plugin, and one frame later it answers with code -1.
        Application.platform = RuntimePlatform.Android;
        IxveViaSDK_SignInWithApple.instance.Login(answers.Add);
        Engine.Frames(1);
        Assert.Single(answers);
        Assert.Equal(-1, (int)JObject.Parse(answers[0])["code"]);

        Application.platform = RuntimePlatform.IPhonePlayer;
        IxveViaSDK_SignInWithApple.instance.Login(answers.Add);
        // On iOS the answer does not arrive during Login itself, only after the next frame.
        Assert.Single(answers);
        Engine.Frames(1);
        // With no signed-in user the reply is code -1 plus a message.
        Assert.Equal(JObject.Parse("{'code':-1,'msg':'No Apple account can sign in on this device'}"), JObject.Parse(answers[1]), JToken.EqualityComparer);

        SignInWithApple plugin = IxveViaSDK_SignInWithApple.instance.GetComponent<SignInWithApple>();
        // Seeds a user in the plugin. The next login answers code 0 with these fields, and status
        // is written as the enum's name.
        plugin.SignInForTest(new UserInfo { displayName = "Ann", userId = "001", idToken = "tok", email = "a@b.c", userDetectionStatus = UserDetectionStatus.LikelyReal });
        IxveViaSDK_SignInWithApple.instance.Login(answers.Add);
        Engine.Frames(1);
        Assert.Equal(3, answers.Count);
        Assert.Equal(JObject.Parse("{'code':0,'name':'Ann','id':'001','token':'tok','status':'LikelyReal','email':'a@b.c'}"), JObject.Parse(answers[2]), JToken.EqualityComparer);
    }
}
