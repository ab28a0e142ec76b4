/// <summary>
/// 延迟出现的恭喜获得弹窗的红包种类（只在面板上选）。
/// </summary>
public enum GongXiHuoDeHongBaoLeiXing
{
}
