/// <summary>
/// 收集材料的种类，对应关卡文件 COLLECT ITEMS 行。
/// </summary>
public enum Ingredients
{
    None = 0,
    qiaokeli,   //巧克力
    zhuanshi    //钻石
}
