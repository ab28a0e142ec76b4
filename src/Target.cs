/// <summary>
/// 关卡目标，对应关卡文件的 MODE 行。
/// </summary>
public enum Target
{
    分数过关 = 0,
    消除全部泡泡 = 1,
    消除全部气球 = 2,
    消除特定颜色 = 3,
    收集材料 = 4
}
