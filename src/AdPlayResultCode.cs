/// <summary>
/// 广告播放结果
/// </summary>
enum AdPlayResultCode
{
    成功
}
