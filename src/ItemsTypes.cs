/// <summary>
/// 方块上物体的种类。普通颜色块创建时是颜色，点击判断用NONE，两者是同一个值。
/// 特殊块的color存2000+类型值，所以其余成员都不为负且各不相同。
/// </summary>
public enum ItemsTypes
{
    颜色 = 0,
    /// <summary>
    /// NONE is an alias of 0, so one switch cannot list both.
    /// </summary>
    NONE = 颜色,
    qiqiu,      //气球
    qiaokeli,   //巧克力（收集材料）
    zhuanshi,   //钻石（收集材料）
    火箭_横,
    火箭_竖,
    炸弹,
    消除球
}
