// Plays the game's part on a device: runs every Push job once against the SDK stand-in.
using System;
using com.games.gp.sdks.ad;

class Example
{
    static void Main()
    {
        AdSDKApi.PromotionIds.AddRange(new int[] { 101, 102, 103 });
        Push push = new Push();
        // Init comes first; the tests show that calls made on a Push before Init do not reach the
        // SDK.
        push.Init();
        // false asks for every id rather than only the first.
        push.GetGamePromotionData(false, 1, datas =>
        {
            datas.ForEach(data => Console.WriteLine("promotion id: " + data.id));
            push.SendGamePromotionLog(1, datas[0].id);
            push.CallPushEvent(datas[1], 1);
        });
        push.SetIsVIP(true);
        push.SetQUARORIOWallTipsFormatAndBaisicMoneyNum("+{0} coins", 100);
        push.ShowAdAndVideo(1, (result, type, reason, time) => Console.WriteLine("ad: " + result + " " + type + " " + reason + " " + time));
        push.ShowBanner(1, result => Console.WriteLine("ShowBanner: " + result + ", showing: " + push.HasBannerShow()));
        push.HideBanner();
        Console.WriteLine("HideBanner, showing: " + push.HasBannerShow());
        // A hidden banner still exists, so ResumeBanner shows it again; after DestroyBanner it
        // stays hidden.
        push.ResumeBanner();
        Console.WriteLine("ResumeBanner, showing: " + push.HasBannerShow());
        push.DestroyBanner();
        Console.WriteLine("DestroyBanner, showing: " + push.HasBannerShow());
        push.ShowBanner(1, 320, 50, 0, 0, result => Console.WriteLine("ShowBanner 320x50: " + result + ", showing: " + push.HasBannerShow()));
        Console.WriteLine("SDK got:\n  " + string.Join("\n  ", AdSDKApi.Calls));
    }
}
