/*
 * Bridges the game to a static Android Java class for game-promotion data and logs, VIP and
 * reward-tip settings, interstitial and video ads, and banners. Init must run first on a device to
 * create mJava. Each other method returns early, or returns null or false, when running in the
 * editor or when mJava is null, though the promotion fetch and the ad call still invoke their
 * callbacks in the editor. Ad and banner results come through a new GameObject carrying
 * U3DAdResultCallback, whose name is passed to the Java call and whose OnResultEvt forwards to the
 * caller's delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region Push
class Push
{
    /// <summary>
    /// Stays null in the editor and until Init runs, which is what the null checks below depend on.
    /// </summary>
    private AndroidJavaClass mJava;
    internal void Init()
    {
        if (Application.isEditor)
            return;
        mJava = new AndroidJavaClass("com.games.gp.sdks.ad.AdSDKApi");
    }

    public void GetGamePromotionData(bool isOnlyOne, int position, Action<List<GameShowData>> _onGotDatas)
    {
        // When a callback is given, it gets null here. On the device path below it gets the result
        // of Parse, which can also be null, so callers must handle null.
        if (Application.isEditor || null == mJava)
        {//in Editor or iOS
            if (null != _onGotDatas)
                _onGotDatas(null);
            return;
        }

        // Java hands back JSON text, and it is parsed only when there is a callback to receive it.
        string data = mJava.CallStatic<string>("GetPushDataJson", isOnlyOne, position);
        if (null != _onGotDatas)
            _onGotDatas(Parse(data));
    }

    /// <summary>
    /// 解析出json
    /// </summary>
    List<GameShowData> Parse(string data)
    {
        // An empty string gives null rather than an empty list, as does JSON whose top level is
        // not an array.
        if ("" == data)
            return null;
        List<object> datas = __Json.Deserialize(data) as List<object>;
        if (null == datas)
            return null;
        List<GameShowData> lst = new List<GameShowData>();
        // Elements that are not objects, or that GameShowData.Parse rejects, are skipped. For
        // example, an array of an object, the number 5 and another object yields at most two
        // entries.
        for (int i = 0; i < datas.Count; ++i)
        {
            Dictionary<string, object> dic = datas[i] as Dictionary<string, object>;
            if (null == dic)
                continue;
            GameShowData showData = GameShowData.Parse(dic);
            if (null == showData)
                continue;
            lst.Add(showData);
        }
        return lst;
    }

    /// <summary>
    /// 记录推送消息的统计日志
    /// </summary>
    public void SendGamePromotionLog(int position, int adId)
    {
        if (null == mJava)
            return;
        // The ad id is sent to Java as its decimal string.
        mJava.CallStatic("SendGamePromotionLog", position, adId + "");
    }

    /// <summary>
    /// 提示用户点推送消息
    /// </summary>
    public void CallPushEvent(GameShowData data, int position)
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        // data must not be null, and only its id is sent.
        mJava.CallStatic("CallPushEvent", data.id, position);
    }


    public void SetIsVIP(bool isVIP)
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        mJava.CallStatic("SetIsVip", isVIP);
    }

    /// <summary>
    /// 设置提示格式，和基础金额数字
    /// </summary>
    internal void SetQUARORIOWallTipsFormatAndBaisicMoneyNum(string tipsFormat, int basicMoney)
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        mJava.CallStatic("setRewardTipTemplate", tipsFormat, basicMoney);
    }

    /// <summary>
    /// 播放视频、插屏广告--带结果回调
    /// </summary>
    internal void ShowAdAndVideo(int position, Action<bool, PushType, AdPlayResultCode, int> _callback)
    {
        if (Application.isEditor)
        {
            if (null == _callback)
                return;           
            // Editor simulation: a position above zero reports Interstitial, and zero or below
            // reports Video, always as success with time 0.
            _callback(true, position > 0 ? PushType.Interstitial : PushType.Video, AdPlayResultCode.成功, 0);
        }
        else
        {
            // On a device before Init, the callback is never invoked.
            if (null != mJava)
            {
                // Tick count suffix makes the object's name differ between calls made at different
                // ticks.
                string ct = DateTime.Now.Ticks + "";
                U3DAdResultCallback resultCB = new GameObject("AdCallback_" + ct).AddComponent<U3DAdResultCallback>();
                resultCB.OnResultEvt = (result, type, reason, time) =>
                {
                    // The time value is cast to int for both the log and the callback.
                    Debug.LogError("_callback: " + (_callback == null ? "NULL" : "NOT_NULL") + ", result: " + result + ",type: " + type +", reason: " + reason +",time: " + (int)time);
                    if (null != _callback)
                        _callback(result, type, reason, (int)time);
                    // The callback GameObject is removed after its first result.
                    UnityEngine.Object.DestroyObject(resultCB.gameObject);
                };
                // Java receives only the GameObject's name to identify this call's callback
                // object.
                mJava.CallStatic("ShowWithCallbackName", position, resultCB.name);
                Debug.LogError("IMO-Push-pos: " + position + ", callBackName: " + resultCB.name);
            }

        }
    }

    /// <summary>
    /// 创建并显示Banner,默认为上下居中，显示后不需要调用播放广告
    /// </summary>
    public void ShowBanner(int position, Action<bool> _callback)
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        string ct = DateTime.Now.Ticks + "";
        U3DAdResultCallback resultCB = new GameObject("BannerCallback_" + ct).AddComponent<U3DAdResultCallback>();
        // Only the success flag reaches the caller, and unlike ShowAdAndVideo this handler leaves
        // its GameObject in place.
        resultCB.OnResultEvt = (result, type, reason, time) =>
        {
            if (null != _callback)
                _callback(result);
        };
        mJava.CallStatic("ShowBanner", position, resultCB.name);
    }

    /// <summary>
    /// 支持配置Banner在屏幕顶端还是底部，单位为像素
    /// </summary>
    public void ShowBanner(int position, int width, int height, int xOffsetOfLeft, int yOffsetOfBottom, Action<bool> _callback)
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        string ct = DateTime.Now.Ticks + "";
        U3DAdResultCallback resultCB = new GameObject("BannerCallback_" + ct).AddComponent<U3DAdResultCallback>();
        resultCB.OnResultEvt = (result, type, reason, time) =>
        {
            if (null != _callback)
                _callback(result);
        };
        // Width, height and the offsets from the left and bottom edges are passed to Java in
        // pixels, together with the callback object's name.
        mJava.CallStatic("ShowBannerWithConfig", position, width, height, xOffsetOfLeft, yOffsetOfBottom, resultCB.name);        
    }

    /// <summary>
    /// 设置Banner隐藏
    /// </summary>
    public void HideBanner()
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        mJava.CallStatic("HideBanner");
    }

    /// <summary>
    /// 销毁Banner
    /// </summary>
    public void DestroyBanner()
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        mJava.CallStatic("DestroyBanner");
    }

    /// <summary>
    /// 恢复Banner的显示
    /// </summary>
    public void ResumeBanner()
    {
        if (Application.isEditor)
            return;
        if (null == mJava)
            return;
        mJava.CallStatic("ResumeBanner");
    }

    /// <summary>
    /// banner是否正在显示
    /// </summary>
    public bool HasBannerShow()
    {
        // False is also returned in the editor and before Init, whether or not a banner exists.
        if (Application.isEditor)
            return false;
        if (null == mJava)
            return false;
        return mJava.CallStatic<bool>("HasBannerShow");
    }
}
#endregion
