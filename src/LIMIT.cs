/// <summary>
/// 关卡限制类型，对应关卡文件 LIMIT 行的第一个数：1最大步数 2到达指定分数。
/// </summary>
public enum LIMIT
{
    NONE = 0,
    MOVES = 1,
    SCORE = 2
}
