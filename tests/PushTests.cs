// Push's jobs as game code runs them, against the stand-ins, and the rules they rest on.
using System.Collections.Generic;
using System.Reflection;
using com.games.gp.sdks.ad;
using UnityEngine;
using Xunit;

public class PushTests
{
    Push push = new Push();
    List<string> got = new List<string>();

    /// <summary>
    /// xUnit makes a new instance for each test, but AdSDKApi's lists and banner flags are static,
    /// so they are cleared here before Init.
    /// </summary>
    public PushTests()
    {
        Application.isEditor = false;
        AdSDKApi.PromotionIds.Clear();
        AdSDKApi.Calls.Clear();
        AdSDKApi.DestroyBanner();
        push.Init();
    }

    [Fact]
    public void CallsBeforeInitDoNothing()
    {
        // Replaces the Push that the constructor set up with one that never had Init.
        push = new Push();
        AdSDKApi.PromotionIds.Add(1);
        push.GetGamePromotionData(false, 1, datas => got.Add(datas + ""));
        push.SetIsVIP(true);
        push.ShowBanner(1, result => got.Add("banner"));
        // The promotion callback fires once with null, which concatenation turns into ""; the
        // banner callback never fires.
        Assert.Equal(new[] { "" }, got);
        Assert.Empty(AdSDKApi.Calls);
        Assert.False(push.HasBannerShow());
    }

    [Fact]
    public void PromotionDataBecomesGameShowDatas()
    {
        List<GameShowData> datas = null;
        push.GetGamePromotionData(false, 1, list => datas = list);
        // With no ids, the stub returns an empty string and datas is still null after the call.
        Assert.Null(datas);
        AdSDKApi.PromotionIds.AddRange(new[] { 5, 6 });
        push.GetGamePromotionData(false, 1, list => datas = list);
        Assert.Equal(new[] { 5, 6 }, datas.ConvertAll(data => data.id));
    }

    [Fact]
    public void ParseSkipsEntriesWithoutUsableId_NullForUnparsableJson()
    {
        // Parse is a private instance method of Push, so it is reached by reflection.
        MethodInfo parse = typeof(Push).GetMethod("Parse", BindingFlags.NonPublic | BindingFlags.Instance);
        // Of the five entries, only {"id":4} is kept: 3 is not an object, "5" is a string, {} has
        // no id and 1.5 is a double.
        object datas = parse.Invoke(push, new[] { "[3,{\"id\":4},{\"id\":\"5\"},{},{\"id\":1.5}]" });
        Assert.Equal(4, Assert.Single((List<GameShowData>)datas).id);
        // Unclosed JSON and a top-level object instead of an array both give null, not an empty
        // list.
        Assert.Null(parse.Invoke(push, new[] { "[{\"id\":4}" }));
        Assert.Null(parse.Invoke(push, new[] { "{\"id\":4}" }));
    }

    [Fact]
    public void LogEventVipAndTemplateReachTheSdk()
    {
        GameShowData data = new GameShowData();
        data.id = 7;
        push.SendGamePromotionLog(2, 42);
        push.CallPushEvent(data, 3);
        push.SetIsVIP(true);
        push.SetQUARORIOWallTipsFormatAndBaisicMoneyNum("+{0}", 100);
        // The stub records each call as its method name followed by its arguments; true prints as
        // True.
        Assert.Equal(new[] { "SendGamePromotionLog 2 42", "CallPushEvent 7 3", "SetIsVip True", "setRewardTipTemplate +{0} 100" }, AdSDKApi.Calls);
    }

    [Fact]
    public void AdResultReachesTheCallbackOnce()
    {
        // Position 0 is not positive, so the stub answers with type 1, Video.
        push.ShowAdAndVideo(0, (result, type, reason, time) => got.Add(result + " " + type + " " + reason + " " + time));
        Assert.Equal(new[] { "True Video 成功 0" }, got);
        // The third word of the recorded call is the callback GameObject's name; once the result
        // has arrived, that object is gone from the scene.
        string name = AdSDKApi.Calls[0].Split(' ')[2];
        Assert.Null(GameObject.Find(name));
    }

    [Fact]
    public void EditorReportsAtOnceAndNothingElse()
    {
        AdSDKApi.PromotionIds.Add(1);
        push.ShowBanner(1, null);
        Application.isEditor = true;
        push.GetGamePromotionData(false, 1, datas => got.Add(datas + ""));
        push.ShowAdAndVideo(1, (result, type, reason, time) => got.Add(result + " " + type));
        // In the editor, the promotion callback gets null and the ad reports success at once,
        // without any SDK call.
        Assert.Equal(new[] { "", "True Interstitial" }, got);
        Assert.False(push.HasBannerShow());
        Assert.Empty(AdSDKApi.Calls);
    }

    [Fact]
    public void BannersReportSuccessAndTheirState()
    {
        push.ShowBanner(1, result => got.Add(result + ""));
        push.HideBanner();
        Assert.False(push.HasBannerShow());
        push.ResumeBanner();
        Assert.True(push.HasBannerShow());
        push.DestroyBanner();
        // Unlike after HideBanner, ResumeBanner cannot bring back a destroyed banner.
        push.ResumeBanner();
        Assert.False(push.HasBannerShow());
        // The sized overload creates the banner again and also reports success.
        push.ShowBanner(1, 320, 50, 0, 0, result => got.Add(result + ""));
        Assert.True(push.HasBannerShow());
        Assert.Equal(new[] { "True", "True" }, got);
    }
}
