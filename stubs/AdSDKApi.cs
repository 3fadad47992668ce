// Stand-in for the native ad SDK: shows no ads; holds the promotion ids that its caller sets,
// records the calls it gets, keeps the banner's state and answers on the named GameObject.
using System.Collections.Generic;
using UnityEngine;

namespace com.games.gp.sdks.ad
{
    public static class AdSDKApi
    {
        public static List<int> PromotionIds = new List<int>();
        public static List<string> Calls = new List<string>();
        static bool sBannerExists;
        static bool sBannerShown;

        public static string GetPushDataJson(bool isOnlyOne, int position)
        {
            if (0 == PromotionIds.Count)
                return "";
            List<int> ids = isOnlyOne ? PromotionIds.GetRange(0, 1) : PromotionIds;
            return "[{\"id\":" + string.Join("},{\"id\":", ids) + "}]";
        }

        public static void SendGamePromotionLog(int position, string adId)
        {
            Calls.Add("SendGamePromotionLog " + position + " " + adId);
        }

        public static void CallPushEvent(int id, int position)
        {
            Calls.Add("CallPushEvent " + id + " " + position);
        }

        public static void SetIsVip(bool isVip)
        {
            Calls.Add("SetIsVip " + isVip);
        }

        public static void setRewardTipTemplate(string tipsFormat, int basicMoney)
        {
            Calls.Add("setRewardTipTemplate " + tipsFormat + " " + basicMoney);
        }

        public static void ShowWithCallbackName(int position, string callbackName)
        {
            Calls.Add("ShowWithCallbackName " + position + " " + callbackName);
            Answer(position, callbackName);
        }

        public static void ShowBanner(int position, string callbackName)
        {
            ShowBannerWithConfig(position, 0, 0, 0, 0, callbackName);
        }

        public static void ShowBannerWithConfig(int position, int width, int height, int xOffsetOfLeft, int yOffsetOfBottom, string callbackName)
        {
            sBannerExists = sBannerShown = true;
            Answer(position, callbackName);
        }

        public static void HideBanner()
        {
            sBannerShown = false;
        }

        public static void ResumeBanner()
        {
            sBannerShown = sBannerExists;
        }

        public static void DestroyBanner()
        {
            sBannerExists = sBannerShown = false;
        }

        public static bool HasBannerShow()
        {
            return sBannerShown;
        }

        // Success; type 0 (Interstitial) for a positive position, else 1 (Video).
        static void Answer(int position, string callbackName)
        {
            GameObject.Find(callbackName).SendMessage("OnResult", "{\"result\":true,\"type\":" + (position > 0 ? 0 : 1) + ",\"reason\":0,\"time\":0}");
        }
    }
}
