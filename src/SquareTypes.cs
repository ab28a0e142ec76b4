/// <summary>
/// 格子和障碍的种类。关卡文件每格写两个两位数（格子、障碍），所以值都在0..99；无必须是0。
/// </summary>
public enum SquareTypes
{
    无 = 0,
    方块 = 1,
    泡泡 = 2,
    /// <summary>
    /// Host.Cell shows both WIREBLOCK and WIREBLOCK1 as 'i'. Kinds it does not list, such as 方块,
    /// print as a blank.
    /// </summary>
    WIREBLOCK = 3,   //冰块
    木箱 = 4,
    DOUBLEBLOCK = 5, //双层泡泡
    石墙 = 6,
    THRIVING = 7,
    WIREBLOCK1 = 8,  //裂开的冰块
    气球 = 9,
    默认颜色 = 10,
    Item0 = 11,
    Item1 = 12,
    Item2 = 13,
    Item3 = 14,
    Item4 = 15,
    Item5 = 16
}
