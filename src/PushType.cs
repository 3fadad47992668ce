/// <summary>
/// 广告类型
/// </summary>
enum PushType
{
    Interstitial,
    Video
}
