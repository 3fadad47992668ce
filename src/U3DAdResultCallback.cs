/*
 * Takes the JSON ad result that native code sends to this component by name and passes it to
 * OnResultEvt as a bool, a PushType, an AdPlayResultCode and a float.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 接收原生SDK的广告结果，原生通过UnitySendMessage调用OnResult
/// </summary>
class U3DAdResultCallback : MonoBehaviour
{
    public Action<bool, PushType, AdPlayResultCode, float> OnResultEvt;

    /// <summary>
    /// 结果json，如{"result":true,"type":1,"reason":0,"time":0}
    /// </summary>
    public void OnResult(string json)
    {
        Dictionary<string, object> dic = __Json.Deserialize(json) as Dictionary<string, object>;
        // Example: {"result":true,"type":1,"reason":0,"time":0} gives true, PushType.Video, 成功 and
        // 0f; with no handler set, the result is dropped.
        if (null != OnResultEvt)
            OnResultEvt((bool)dic["result"], (PushType)Convert.ToInt32(dic["type"]), (AdPlayResultCode)Convert.ToInt32(dic["reason"]), Convert.ToSingle(dic["time"]));
    }
}
