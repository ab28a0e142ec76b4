/// <summary>
/// 激励视频走哪个广告平台。
/// </summary>
public enum PinTai
{
    none,
    chuanshanjia,   //穿山甲
    gromore
}
