/// <summary>
/// 购买界面正在买的道具。
/// </summary>
public enum Goumaidaoju
{
    cuizi,      //锤子
    huojianshu, //竖火箭
    huojianhen, //横火箭
    shuaxin     //刷新
}
