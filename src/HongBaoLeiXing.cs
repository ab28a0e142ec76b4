/// <summary>
/// 恭喜获得弹窗里的红包种类，决定领取时上报的字段。
/// </summary>
public enum HongBaoLeiXing
{
    /// <summary>
    /// none is 0, the value of a field of this type left unset.
    /// </summary>
    none,
    xinrenhongbao,      //新人红包
    dengluhongbao,      //登录红包
    zaixianhongbao,     //在线红包
    xiaochuhongbao,     //消除红包
    shuohuohongbao,     //收获红包
    piaofuhongbao,      //漂浮红包
    qiandaohongbao,     //签到红包
    dazhuanpanhongbao   //大转盘红包
}
