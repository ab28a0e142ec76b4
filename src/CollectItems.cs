/// <summary>
/// 消除特定颜色的目标，Item1..Item6 对应颜色 0..5；None 是数组里没用的位置。
/// </summary>
public enum CollectItems
{
    None = 0,
    Item1,
    Item2,
    Item3,
    Item4,
    Item5,
    Item6
}
