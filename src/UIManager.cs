/*
 * Shows and hides UI panels and spawns pooled pop-up prefabs. It also passes UI actions on to the
 * HuoDuanJieKou server helper and the ChuanShanJiaGuangGaoDengLu ad helper. Most panel pairs
 * toggle one GameObject and set PlayManager.playManager.isBuKeDianJi true on open and false on
 * close. Buff and reward flows branch on PlayerInfoData.playerInfoData.config_status: at 3 the
 * effect is applied at once, otherwise HuoDuanJieKou coroutines call back into a method that calls
 * ShiPinShow, whose own callback applies the effect. Start picks the first panel to open, and
 * Update runs timers that open zaixiandalibao and spawn the piaofuzou and piaofuyou copies, with
 * the jinBi total and the isXinShouYinDao flag kept in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIManager : MonoBehaviour {
    /// <summary>
    /// Static instance set in Awake; other scripts reach the panels through it, and a second
    /// UIManager destroys its own GameObject.
    /// </summary>
    public static UIManager uIManager;
    public GameObject wangluobukeyong;
    public Transform gulitexiao;
    public GameObject bucuoo;
    public GameObject zhengeili;
    public GameObject shuaidaile;
    public GameObject shouHuoJiDanTiShi;
    public GameObject cuowutishi;
    /// <summary>
    /// Read by GuangGaoShiFoGuanBi: while any of these objects is active in the hierarchy, the
    /// Android call there is skipped.
    /// </summary>
    public List<GameObject> XianShiShuZu;
    /// <summary>
    /// Assigned from PlayerInfoData.playerInfoData in Start, so the methods that read pid depend on
    /// Start having run first.
    /// </summary>
    public PlayerInfoData pid;
    public void WangLuoBuKeYongShow()
    {
        wangluobukeyong.SetActive(true);
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void GuLi_Bucuoo()
    {

        // Takes a pooled copy of the prefab at the anchor's position and parents it under
        // gulitexiao; assigning parent keeps world position, so the copy stays where it was
        // spawned. The three GuLi methods differ only in the prefab.
        GameObject obj = GameObjectPool.instance.GetPool(bucuoo, gulitexiao.position);
        obj.transform.parent = gulitexiao;
    }
    public void GuLi_Zhengeili()
    {
        GameObject obj = GameObjectPool.instance.GetPool(zhengeili, gulitexiao.position);
        obj.transform.parent = gulitexiao;
    }
    public void GuLi_Shuaidaile()
    {
        GameObject obj = GameObjectPool.instance.GetPool(shuaidaile, gulitexiao.position);
        obj.transform.parent = gulitexiao;
    }

    public void ShouHuoJiDanTiShiShow()
    {
        shouHuoJiDanTiShi.SetActive(true);
    }
    public void ShouHuoJiDanTiShiNoShow()
    {
        shouHuoJiDanTiShi.SetActive(false);
    }

    public void GuangGaoShiFoGuanBi()
    {

        // Stops at the first entry that is active in the hierarchy; an empty list leaves the flag
        // false, so the Android call runs.
        bool isGanGGao = false;
        for (int i = 0; i < XianShiShuZu.Count; i++)
        {
            if (XianShiShuZu[i].activeInHierarchy == true)
            {
                isGanGGao = true;
                break;
            }
            
        }
        if (isGanGGao == false)
        {
            // Reaches the current activity through UnityPlayer and calls its Java method
            // GuanGangGao by name at run time, so this path needs an Android player and that
            // method on the activity.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GuanGangGao");
        }
    }



    public GameObject heisezazao;
    public bool isJiLi;
    public void HeisezezaoShow()
    {
    }
    public void HeisezezaoNoShow()
    {
        heisezazao.SetActive(false);
    }
    //实名认证界面
    public GameObject shengFengZhengRenZheng;
    public InputField Name;
    public InputField shengFengHao;
    public void ShengFengZhengRenZhengShow()
    {
        shengFengZhengRenZheng.SetActive(true);
    }
    public void ShengFengZhengRenZhengNoShow()
    {
        shengFengZhengRenZheng.SetActive(false);
    }

    public GameObject qingshuruzhengque;
    /// <summary>
    /// Failure callback registered by ShengFengZhengRenZheng: reopens the form that was hidden on
    /// submit and spawns the qingshuruzhengque prefab under it.
    /// </summary>
    public void ShengFenZhengRenZhengShiBaiHuiDiao()
    {
        shengFengZhengRenZheng.SetActive(true);
        GameObject go=GameObjectPool.instance.GetPool(qingshuruzhengque, shengFengZhengRenZheng.transform.position);
        go.transform.parent = shengFengZhengRenZheng.transform;
    }
    public void ShengFengZhengRenZheng()
    {
         // CheckIdCard screens the number locally first, and only a number it accepts leads to the
         // IdentifyCard request. A rejected number leaves the form open and spawns the same pooled
         // prompt the failure callback uses.
         if (IdentityCardValidation.CheckIdCard(shengFengHao.text) == true)
        {
            // Both text values and both callbacks are set on HuoDuanJieKou before the coroutine
            // starts. Success goes to TiXianBtn on tiXianJieMian's TiXianControl, and failure goes
            // to ShengFenZhengRenZhengShiBaiHuiDiao.
            HuoDuanJieKou.huoDuanJieKou.Name = this.Name.text;
            HuoDuanJieKou.huoDuanJieKou.ShengFengZheng = shengFengHao.text;
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(tiXianJieMian.GetComponent<TiXianControl>().TiXianBtn);
            HuoDuanJieKou.shibai_HuiDiao = new HuoDuanJieKou.HUIDIAO(ShengFenZhengRenZhengShiBaiHuiDiao);
            // The coroutine runs on HuoDuanJieKou's own MonoBehaviour, so hiding the form on the
            // next line does not stop it.
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.IdentifyCard());
            shengFengZhengRenZheng.SetActive(false);
        }
      else
      {
            GameObject go=GameObjectPool.instance.GetPool(qingshuruzhengque, shengFengZhengRenZheng.transform.position);
            go.transform.parent = shengFengZhengRenZheng.transform;
      }
    }
    public void TiaoGuoShengFengRenZheng()
    {
        ShengFengZhengRenZhengNoShow();
    }
    //视频加载中弹窗
    public GameObject shipinjiazaizhong;
    public void ShiPinJiaZaiZhongTiShi()
    {
        // Spawned at this manager's position and parented to it, so the prompt sits under the root
        // of this UI and not inside a panel.
        GameObject go=GameObjectPool.instance.GetPool(shipinjiazaizhong, transform.position);
        go.transform.parent = transform;
    }
    //风向界面
    public GameObject fengxiangjiemian;
    public void FengXiangJieMianShow()
    {
        fengxiangjiemian.SetActive(true);
    }
    public void FengXiangJieMianNoShow()
    {
        fengxiangjiemian.SetActive(false);
    }
    //新用户引导
    public JiAllCount jiAllCount;
    public GameObject xinshouyindao1;
    public GameObject xinshouyindao2;
    public int isXinShouYinDao;
    /// <summary>
    /// Opens step one and raises isBuKeDianJi, which Xinshouyindao1NoShow clears again.
    /// </summary>
    public void Xinshouyindao1Show()
    {
        xinshouyindao1.SetActive(true);
        PlayManager.playManager.isBuKeDianJi = true;
    }
    public void Xinshouyindao1NoShow()
    {

        // Calls XinYongHuDianJi on the first jInfo_list entry, so the list must hold at least one
        // entry when step one closes; step two opens right after.
        jiAllCount.jInfo_list[0].XinYongHuDianJi();
        PlayManager.playManager.isBuKeDianJi = false;
        xinshouyindao1.SetActive(false);
        Xinshouyindao2Show();
    }
    public void Xinshouyindao2Show()
    {
        xinshouyindao2.SetActive(true);
    }
    public void Xinshouyindao2NoShow()
    {
        xinshouyindao2.SetActive(false);
        // Closing step two calls PlayManager.XinShouYinDao and stores isXinShouYinDao as 1. Start
        // and XinRenHongBaoJieMianNoShow show step two only while that key is 0.
        PlayManager.playManager.XinShouYinDao();
        PlayerPrefs.SetInt("isXinShouYinDao", 1);
        PlayerPrefs.Save();
    }
    //加速buff
    public GameObject uiJiaCanLiangBuff;
    /// <summary>
    /// With config_status 3 the buff is applied here directly. Otherwise UpdateData runs first and
    /// leads through YangyangjiHuidiao, AdGet and ShiPinShow to the same changes in
    /// YangyangjiHuidiao_HuiDiao.
    /// </summary>
    public void UiJiaCanLiangBuffShow()
    {
        if (PlayerInfoData.playerInfoData.config_status==3)
        {
            uiJiaCanLiangBuff.SetActive(true);
            // First pass over the first Get_jiwoCount entries, so jInfo_list must hold at least
            // that many. Each lv 2 slot is flagged and its yangyangjidengji steps from 1 to 2 or
            // from 2 to 4; any other value, and any other lv, is left alone.
            for (int l = 0; l < pid.Get_jiwoCount(); l++)
            {
                if (jiAllCount.jInfo_list[l].lv==2)
                {
                    jiAllCount.jInfo_list[l].isYingYangJiZhuangTai = true;

                    if (jiAllCount.jInfo_list[l].yangyangjidengji == 1)
                    {
                        jiAllCount.jInfo_list[l].yangyangjidengji = 2;

                    }
                    else if (jiAllCount.jInfo_list[l].yangyangjidengji == 2)
                    {
                        jiAllCount.jInfo_list[l].yangyangjidengji = 4;
                    }
                }

            }
            // The second pass runs only while the daily count is below its maximum. The count goes
            // up by one, then each lv 2 slot gets yingyangjit 0 and jiaSuCanLiang stepped from 1
            // to 2 or from 2 to 4. Example: max 3 and count 3 still show the panel and step the
            // levels, but timers and rates stay as they were.
            if (pid.Get_yingyangjicishu_day() < pid.Get_yingyangjicishu_daymax())
            {
                pid.Set_yingyangjicishu_day(pid.Get_yingyangjicishu_day() + 1);
                for (int z = 0; z < pid.Get_jiwoCount(); z++)
                {
                    if (jiAllCount.jInfo_list[z].lv == 2)
                    {
                        jiAllCount.jInfo_list[z].yingyangjit = 0;
                        if (jiAllCount.jInfo_list[z].jiaSuCanLiang == 1f)
                        {
                            jiAllCount.jInfo_list[z].jiaSuCanLiang = 2f;
                        }
                        else if (jiAllCount.jInfo_list[z].jiaSuCanLiang == 2f)
                        {
                            jiAllCount.jInfo_list[z].jiaSuCanLiang = 4f;
                        }
                    }
                }
            }
        }
        else
        {
            // _HuiDiao2, field, add_hb and PaiXu are all set up on HuoDuanJieKou before UpdateData
            // starts; YangyangjiHuidiao is the registered callback.
            HuoDuanJieKou._HuiDiao2 = new HuoDuanJieKou.HUIDIAO(YangyangjiHuidiao);
            HuoDuanJieKou.huoDuanJieKou.field = "nutrients";
            HuoDuanJieKou.huoDuanJieKou.add_hb = 1 + "";
            HuoDuanJieKou.huoDuanJieKou.PaiXu();
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
        }           
    }
    public void YangyangjiBuffNoShow()
    {
        uiJiaCanLiangBuff.SetActive(false);
    }
    //广告回调 
    public void YangyangjiHuidiao_HuiDiao()
    {
       

        // Last step of the ad chain. It repeats both passes of the config_status 3 branch of
        // UiJiaCanLiangBuffShow, and the two copies must stay in step for both paths to give the
        // same result.
        uiJiaCanLiangBuff.SetActive(true);
        for (int l = 0; l < pid.Get_jiwoCount(); l++)
        {
            if (jiAllCount.jInfo_list[l].lv == 2)
            {
                jiAllCount.jInfo_list[l].isYingYangJiZhuangTai = true;

                if (jiAllCount.jInfo_list[l].yangyangjidengji == 1)
                {
                    jiAllCount.jInfo_list[l].yangyangjidengji = 2;

                }
                else if (jiAllCount.jInfo_list[l].yangyangjidengji == 2)
                {
                    jiAllCount.jInfo_list[l].yangyangjidengji = 4;
                }
            }

        }
        if (pid.Get_yingyangjicishu_day() < pid.Get_yingyangjicishu_daymax())
        {
            pid.Set_yingyangjicishu_day(pid.Get_yingyangjicishu_day() + 1);
            for (int z = 0; z < pid.Get_jiwoCount(); z++)
            {
                if (jiAllCount.jInfo_list[z].lv == 2)
                {
                    jiAllCount.jInfo_list[z].yingyangjit = 0;
                    if (jiAllCount.jInfo_list[z].jiaSuCanLiang == 1f)
                    {
                        jiAllCount.jInfo_list[z].jiaSuCanLiang = 2f;
                    }
                    else if (jiAllCount.jInfo_list[z].jiaSuCanLiang == 2f)
                    {
                        jiAllCount.jInfo_list[z].jiaSuCanLiang = 4f;
                    }
                }
            }
        }
    
    }

    /// <summary>
    /// Middle step of the chain: registers YangyangjiHuidiao_HuiDiao with
    /// ChuanShanJiaGuangGaoDengLu and then calls ShiPinShow.
    /// </summary>
    public void YangyangjiHuidiao_Http()
    {

        ChuanShanJiaGuangGaoDengLu._HuiDiao = new ChuanShanJiaGuangGaoDengLu.HUIDIAO(YangyangjiHuidiao_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }

    /// <summary>
    /// Callback of UpdateData: sets the Cl_JiaSuChanLiang position code and the user id, then
    /// starts AdGet with YangyangjiHuidiao_Http in the shared static _HuiDiao slot.
    /// </summary>
    public void YangyangjiHuidiao()
    {
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_JiaSuChanLiang;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(YangyangjiHuidiao_Http);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }
    //成长buffUI
    public GameObject uiChengZhangBuff;
    public void ChengZhangBuffNoShow()
    {
        uiChengZhangBuff.SetActive(false);
    }
   
    /// <summary>
    /// 广告回调
    /// </summary>
    public void UiChengZhangBuffShow_HuiDiao()
    {
        // End of the ad chain for the UiChengZhangBuff flow; it performs the same steps as the
        // config_status 3 branch of UiChengZhangBuffShow.
        uiChengZhangBuff.SetActive(true);
        // Flags each lv 2 slot, steps chengzhangdengji from 1 to 2 or from 2 to 4, and calls
        // ShuaXinZhengJiaChanLiang on that slot.
        for (int l = 0; l < pid.Get_jiwoCount(); l++)
        {
            if (jiAllCount.jInfo_list[l].lv == 2)
            {
                jiAllCount.jInfo_list[l].isChengZhangZhuangTai = true;
                if (jiAllCount.jInfo_list[l].chengzhangdengji == 1)
                {
                    jiAllCount.jInfo_list[l].chengzhangdengji = 2;
                }
                else if (jiAllCount.jInfo_list[l].chengzhangdengji == 2)
                {
                    jiAllCount.jInfo_list[l].chengzhangdengji = 4;
                }

                jiAllCount.jInfo_list[l].ShuaXinZhengJiaChanLiang();
            }

        }
        // Unlike the UiJiaCanLiangBuff flow, daogucishu is incremented here without any check
        // against a daily maximum.
        pid.Set_daogucishu_day(pid.Get_daogucishu_day() + 1);
        for (int z = 0; z < pid.Get_jiwoCount(); z++)
        {
            if (jiAllCount.jInfo_list[z].lv == 2)
            {
                jiAllCount.jInfo_list[z].daogut = 0;
                // jiaSuChengZhang moves in two steps: from 1 to shengdancd/shengdanshuangcd, then
                // from that ratio to shengdancd/shengdansicd. Example: cds 60, 30 and 15 give 1,
                // then 2, then 4. The second test recomputes the ratio, so it matches only while
                // the getters still return the values used in the first step.
                if (jiAllCount.jInfo_list[z].jiaSuChengZhang == 1)
                {
                    jiAllCount.jInfo_list[z].chengzhangdengji = 2;
                    jiAllCount.jInfo_list[z].jiaSuChengZhang = pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdanshuangcd();
                 }
                else if (jiAllCount.jInfo_list[z].jiaSuChengZhang == pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdanshuangcd())
                {
                    jiAllCount.jInfo_list[z].chengzhangdengji = 4;
                    jiAllCount.jInfo_list[z].jiaSuChengZhang = pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdansicd();
                }
                jiAllCount.jInfo_list[z].ShuaXinZhengJiaChanLiang();
            }
        }
    }

    /// <summary>
    /// Reached as the AdGet callback from UiChengZhangBuffShow: registers
    /// UiChengZhangBuffShow_HuiDiao and calls ShiPinShow.
    /// </summary>
    public void UiChengZhangBuffShow_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = new ChuanShanJiaGuangGaoDengLu.HUIDIAO(UiChengZhangBuffShow_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }
    /// <summary>
    /// Outside config_status 3 this flow goes straight to AdGet, with no UpdateData step, and sends
    /// the same Cl_JiaSuChanLiang position code as the UiJiaCanLiangBuff flow.
    /// </summary>
    public void UiChengZhangBuffShow()
    {
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            uiChengZhangBuff.SetActive(true);
            for (int l = 0; l < pid.Get_jiwoCount(); l++)
            {
                if (jiAllCount.jInfo_list[l].lv == 2)
                {
                    jiAllCount.jInfo_list[l].isChengZhangZhuangTai = true;
                    if (jiAllCount.jInfo_list[l].chengzhangdengji == 1)
                    {
                        jiAllCount.jInfo_list[l].chengzhangdengji = 2;
                    }
                    else if (jiAllCount.jInfo_list[l].chengzhangdengji == 2)
                    {
                        jiAllCount.jInfo_list[l].chengzhangdengji = 4;
                    }

                    jiAllCount.jInfo_list[l].ShuaXinZhengJiaChanLiang();
                }

            }
            pid.Set_daogucishu_day(pid.Get_daogucishu_day() + 1);
            for (int z = 0; z < pid.Get_jiwoCount(); z++)
            {
                if (jiAllCount.jInfo_list[z].lv == 2)
                {
                    jiAllCount.jInfo_list[z].daogut = 0;
                    if (jiAllCount.jInfo_list[z].jiaSuChengZhang == 1)
                    {
                        jiAllCount.jInfo_list[z].chengzhangdengji = 2;
                        jiAllCount.jInfo_list[z].jiaSuChengZhang = pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdanshuangcd();
                    }
                    else if (jiAllCount.jInfo_list[z].jiaSuChengZhang == pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdanshuangcd())
                    {
                        jiAllCount.jInfo_list[z].chengzhangdengji = 4;
                        jiAllCount.jInfo_list[z].jiaSuChengZhang = pid.Get_chengzhang_shengdancd() / pid.Get_chengzhang_shengdansicd();
                    }
                    jiAllCount.jInfo_list[z].ShuaXinZhengJiaChanLiang();
                }
            }
        }
        else
        {
            HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_JiaSuChanLiang;
            HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(UiChengZhangBuffShow_Http);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        }
    }

    //首获红包
    public GameObject shuohuoHongBao;
    /// <summary>
    /// Clears isBuKeDianJi, calls AdNoShow and hides shuohuoHongBao. The panels below that start
    /// AdGet on opening close in the same way.
    /// </summary>
    public void ShouHuoHongBaoNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
        shuohuoHongBao.SetActive(false);
    }
    /// <summary>
    /// Slot rolled back by JiInfo_ShenHeFangFa; when it is null, that method does nothing.
    /// </summary>
    public JInfo jInfo_shenhe;
    /// <summary>
    /// Moves jInfo_shenhe down one lv. For each active buff it clears the flag, zeroes the timer
    /// and puts rate and level back to 1, then saves and redraws the slot.
    /// </summary>
    public void JiInfo_ShenHeFangFa()
    {
        if (jInfo_shenhe!=null)
        {
            jInfo_shenhe.lv--;
            if (jInfo_shenhe.isChengZhangZhuangTai)
            {
                jInfo_shenhe.isChengZhangZhuangTai = false;
                jInfo_shenhe.daogut = 0;
                jInfo_shenhe.jiaSuChengZhang = 1;
                jInfo_shenhe.chengzhangdengji = 1;
                jInfo_shenhe.ShuaXinZhengJiaChanLiang();
            }

            if (jInfo_shenhe.isYingYangJiZhuangTai)
            {
                jInfo_shenhe.isYingYangJiZhuangTai = false;
                jInfo_shenhe.yingyangjit = 0;
                jInfo_shenhe.yangyangjidengji = 1;
                jInfo_shenhe.jiaSuCanLiang = 1f;
            }


            // The new lv is stored under the slot's GameObject name as its PlayerPrefs key. lv is
            // decremented without any lower bound check.
            PlayerPrefs.SetInt(jInfo_shenhe.name, jInfo_shenhe.lv);
            jInfo_shenhe.slider.gameObject.SetActive(true);
            jInfo_shenhe.LvShuaXin();
        }
       
    }
    public void ShouHuoHongBaoShow()
    {
        
        // Outside config_status 3, AdGet runs with the Cl_ShouHuoTanChuang code and
        // JiaZaiXinRenTanChuangHuiDiao as the callback. With config_status 3, one of four panels
        // opens at random instead.
        if (PlayerInfoData.playerInfoData.config_status != 3)
        {
            HuoDuanJieKou.huoDuanJieKou.position_code = pid.Cl_ShouHuoTanChuang;
            HuoDuanJieKou.huoDuanJieKou.user_id = pid.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(JiaZaiXinRenTanChuangHuiDiao);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
            PlayManager.playManager.isBuKeDianJi = true;
            shuohuoHongBao.SetActive(true); 
        }
        else
        {
            PlayManager.playManager.isBuKeDianJi = true;
            // Integer Random.Range excludes its max, so i is 0 to 3 with equal odds, and 3 falls
            // through to the final else.
            int i = Random.Range(0, 4);
            if (i == 0)
            {
                cuiZiHuoDeMianBan.SetActive(true);
            }
            else if (i == 1)
            {
                huoJianHengHuoDeMianBan.SetActive(true);
            }
            else if (i == 2)
            {
                huoJianShuHuoDeMianBan.SetActive(true);
            }
            else
            {
                shuiJiHuoDeMianBan.SetActive(true);
            }
        }

        
    }
    public GameObject cuiZiHuoDeMianBan;
    public GameObject huoJianHengHuoDeMianBan;
    public GameObject huoJianShuHuoDeMianBan;
    public GameObject shuiJiHuoDeMianBan;
    public GameObject goumaicuizijiemian;
    public GameObject goumaihuojianhengjiemian;
    public GameObject goumaihuojianshujiemian;
    public GameObject goumaisuijijiemian;
    public void GoumaicuizijiemianShow()
    {
        goumaicuizijiemian.SetActive(true);
    }

    public void GoumaihuojianhengjiemianShow()
    {
        goumaihuojianhengjiemian.SetActive(true);
    }
    public void GoumaihuojianshujiemianShow()
    {
        goumaihuojianshujiemian.SetActive(true);
    }
    public void GoumaishuijijiemianShow()
    {
        goumaisuijijiemian.SetActive(true);
    }


    public void GoumaicuizijiemianNoShow()
    {
        goumaicuizijiemian.SetActive(false);
    }

    public void GoumaihuojianhengjiemianNoShow()
    {
        goumaihuojianhengjiemian.SetActive(false);
    }
    public void GoumaihuojianshujiemianNoShow()
    {
        goumaihuojianshujiemian.SetActive(false);
    }
    public void GoumaishuijijiemianNoShow()
    {
        goumaisuijijiemian.SetActive(false);
    }
    /// <summary>
    /// Shared AdGet callback for the pop-ups below: sets point_x and point_y to 0, then calls
    /// LoadAd.
    /// </summary>
    public void JiaZaiXinRenTanChuangHuiDiao()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.point_x =0;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.point_y = 0;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    //新人红包界面
    public GameObject xinrendalibao;
    /// <summary>
    /// isBuKeDianJi and the panel are set in both config modes; only the AdGet request depends on
    /// config_status.
    /// </summary>
    public void XinRenHongBaoJieMianShow()
    {
        if (PlayerInfoData.playerInfoData.config_status != 3)
        {
            HuoDuanJieKou.huoDuanJieKou.position_code = pid.Cl_XinRenTanChuang;
            HuoDuanJieKou.huoDuanJieKou.user_id = pid.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(JiaZaiXinRenTanChuangHuiDiao);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
      }
        PlayManager.playManager.isBuKeDianJi = true;
        xinrendalibao.SetActive(true);
    }
    public void XinRenHongBaoJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        xinrendalibao.SetActive(false);
        // After xinrendalibao closes, step one opens if there are no slots. Otherwise step two
        // opens on openLevel 1 while the stored isXinShouYinDao is still 0, the same test Start
        // uses.
        if (pid.Get_jiwoCount() == 0)
        {
            Xinshouyindao1Show();
        }
        else  if (GameManager.gameManager.openLevel == 1&& PlayerPrefs.GetInt("isXinShouYinDao", 0) == 0)
        {
            Xinshouyindao2Show();
        }
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
    }
    //提现界面
    public GameObject tiXianJieMian;
    public void TiXianJieMianShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        tiXianJieMian.SetActive(true);
        // TiXianShuaXin runs right after the panel is activated, so it refreshes on every open.
        tiXianJieMian.GetComponent<TiXianControl>().TiXianShuaXin();
    }
    public void TiXianJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        tiXianJieMian.SetActive(false);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
    }
    //在线红包界面
    public GameObject zaixiandalibao;
    /// <summary>
    /// Called from Update when its timer fires. It starts AdGet without checking config_status, but
    /// Update calls it only when config_status is not 3.
    /// </summary>
    public void ZaiXianHongBaoJieMianShow()
    {
        HuoDuanJieKou.huoDuanJieKou.position_code = pid.Cl_HongBaoTanChuang_zaixian_xiaochu;
        HuoDuanJieKou.huoDuanJieKou.user_id = pid.Get_userID();
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(JiaZaiXinRenTanChuangHuiDiao);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        PlayManager.playManager.isBuKeDianJi = true;
        zaixiandalibao.SetActive(true);
    }
    public void ZaiXianHongBaoJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        zaixiandalibao.SetActive(false);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
    }
    public GameObject xiaoChuHongBao;


    /// <summary>
    /// Uses the same position code as ZaiXianHongBaoJieMianShow and the same AdGet callback.
    /// </summary>
    public void XiaoChuHongBaoJieMianShow()
    {
        xiaoChuHongBao.SetActive(true);
        HuoDuanJieKou.huoDuanJieKou.position_code = pid.Cl_HongBaoTanChuang_zaixian_xiaochu;
        HuoDuanJieKou.huoDuanJieKou.user_id = pid.Get_userID();
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(JiaZaiXinRenTanChuangHuiDiao);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        PlayManager.playManager.isBuKeDianJi = true;
    }
    public void XiaoChuHongBaoJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        xiaoChuHongBao.SetActive(false);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
    }
    //飘浮红包 
    public GameObject piaofuzou;
    public GameObject piaofuyou;
    /// <summary>
    /// Each flag is set once its copy has spawned and is not reset anywhere in this class; Update
    /// uses them to choose the next spawn.
    /// </summary>
    public bool ispiaofuzou=false;
    public bool ispiaofuyou=false;
    public void PiaoFuHongBaoZuo()
    {
        if (ispiaofuzou==false)
        {
            ispiaofuzou = true;
            // Spawns at the template's own position and parents the copy under zhuye1. Local scale
            // is reset to 1 because reparenting keeps world scale. The max gets +1 because integer
            // Range excludes it: min 10 and max 20 give 10 to 20 inclusive.
            GameObject go = GameObjectPool.instance.GetPool(piaofuzou,piaofuzou.transform.position);
            go.SetActive(true);
            go.transform.parent = zhuye1.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.GetComponent<piaofuhongbao>().hongbaoCount = Random.Range(pid.Get_piaofuhongbao_min(), pid.Get_piaofuhongbao_max()+1);
        }
    }
    public void PiaoFuHongBaoYou()
    {
        if (ispiaofuyou == false)
        {
            ispiaofuyou = true;
            GameObject go = GameObjectPool.instance.GetPool(piaofuyou, piaofuyou.transform.position);
            go.SetActive(true);
            go.transform.parent = zhuye1.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.GetComponent<piaofuhongbao>().hongbaoCount = Random.Range(pid.Get_piaofuhongbao_min(), pid.Get_piaofuhongbao_max()+1);
        }
    }
    //主界面红包券刷新
    public Text text_hongbaoquanAllCount;
    public Text text_yueDengYu;
    public Text shenhe_all;
    public int hongbaoquanAllCount=0;
    /// <summary>
    /// Writes the total into both text fields and shows it divided by 10000, rounded to two
    /// decimals. Example: 12345 gives 1.2345, shown as ≈1.23元.
    /// </summary>
    public void ZhuYeHongBaoAllCountShuaXin(int i)
    {
        hongbaoquanAllCount = i;
        text_hongbaoquanAllCount.text = i + "";
        shenhe_all.text = i + "";
        text_yueDengYu.text = "≈" + System.Math.Round(i / 10000f, 2) + "元";
    }

    //解锁激我界面
    public GameObject jiesuojiwojiemian;
    public void JieSuoJiWoJieMianShow()
    {
        jiesuojiwojiemian.SetActive(true);
    }
    public void JieSuoJiWoJieMianNoShow()
    {
        jiesuojiwojiemian.SetActive(false);
    }
    /// <summary>
    /// With at least 1000 stored, it deducts 1000, redraws the total, calls JieSuoJiWo_ShenHe,
    /// closes the panel and spawns JieShuoChengGong under the first child. Otherwise only the panel
    /// closes and jidanbuzuo appears. Example: 1500 leaves 500, while 999 changes nothing; the
    /// success path needs shenhe_jinfo_jiesuojiwo assigned and this transform to have a child.
    /// </summary>
    public void DianJiJieSuoJiWo_ShenHe()
    {
        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() >= 1000)
        {
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - 1000);
            ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            shenhe_jinfo_jiesuojiwo.JieSuoJiWo_ShenHe();
            JieSuoJiWoJieMianNoShow();
            GameObjectPool.instance.GetPool(JieShuoChengGong, transform.GetChild(0).position).transform.parent = transform.GetChild(0);
        }
        else
        {
            JieSuoJiWoJieMianNoShow();
            GameObjectPool.instance.GetPool(jidanbuzuo, transform.GetChild(0).position).transform.parent = transform.GetChild(0);
        }
    }
    public JInfo shenhe_jinfo_jiesuojiwo;
    public GameObject JieShuoChengGong;
    public GameObject jidanbuzuo;
    //恭喜获得界面
    public GameObject gongxihuode;
    public void GongXiHuoDeJieMianShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        gongxihuode.SetActive(true);
    }
    public void GongXiHuoDeJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        gongxihuode.SetActive(false);
    }
    //点击登陆红包
    public GameObject dengluhongbao;
    public void DengLuHongBaoShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        dengluhongbao.SetActive(true);
    }
    public void DengLuHongBaoNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        dengluhongbao.SetActive(false);
    }

    //邀请好友界面
    public GameObject yaoqinghaoyoujiemian;
    public void YaoQingHaoYouJieMianShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        yaoqinghaoyoujiemian.SetActive(true);
        // Init runs after activation on every open, so the panel is rebuilt each time it is shown.
        yaoqinghaoyoujiemian.GetComponent<YaoQingHaoYouJieMian>().Init();
    }
    public void YaoQingHaoYouJieMianNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        yaoqinghaoyoujiemian.SetActive(false);
    }
    // 点击解锁激我界面
    public GameObject dianjiJiWoJieSuo;
    public void DianJiJiWoJieSuoShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        dianjiJiWoJieSuo.SetActive(true);
      
    }
    public void DianJiJiWoJieSuoNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        dianjiJiWoJieSuo.SetActive(false);
    }
    //七日签到界面
    public GameObject qiriqiandao;
    public void QiRiQianDaoShow()
    {
        if (PlayerInfoData.playerInfoData.config_status != 3)
        {
            // Same pattern as XinRenHongBaoJieMianShow, with the Cl_QianDaoTanChuang position
            // code.
            HuoDuanJieKou.huoDuanJieKou.position_code = pid.Cl_QianDaoTanChuang;
            HuoDuanJieKou.huoDuanJieKou.user_id = pid.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(JiaZaiXinRenTanChuangHuiDiao);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        }
        PlayManager.playManager.isBuKeDianJi = true;
        qiriqiandao.SetActive(true);
    }
    public void QiRiQianDaoNoShow()
    {

        PlayManager.playManager.isBuKeDianJi = false;
        qiriqiandao.SetActive(false);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();
    }
    //设置界面
    public GameObject shezhiInfo;
    public void SheZhiInfoShow()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        shezhiInfo.SetActive(true);
    }
    public void SheZhiInfoNoShow()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        shezhiInfo.SetActive(false);
    }
    //设置
    public GameObject shezhi;
    public void SheZhiShow()
    {

        // ShengYinSheZhi reloads both stored flags before the panel opens, and
        // sheZhiYouXiZhong.ShuaXin runs after activation.
        BGM_Control.bGM_Control.UIBGM();
        ShengYinSheZhi();
       
 
  

        shezhi.SetActive(true);
        PlayManager.playManager.isBuKeDianJi = true;
        sheZhiYouXiZhong.ShuaXin();
    }
    public int pan_Set_Bool_Shengyin;//用来判断是否开启音响
    public int pan_Set_Bool_YinXiao;//判断是否开启音效
    public void ShengYinSheZhi()
    {
        // Both values default to 1 when the key is missing.
        pan_Set_Bool_Shengyin = PlayerPrefs.GetInt("pan_Set_Bool_Shengyin", 1);
        pan_Set_Bool_YinXiao = PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1);
    }
    public SheZhiYouXiZhong sheZhiYouXiZhong;
    //主页面
    public GameObject zhuye;
    public GameObject xuanguan;
    public GameObject shangdian;
    public Text txt_jinbi;
    public GameObject zhuye1;
    /// <summary>
    /// Each tab method shows exactly one of zhuye, shangdian and xuanguan, and redraws txt_jinbi
    /// from the jinBi key, which defaults to 0.
    /// </summary>
    public void ZhuYeDianJi()
    {
        BGM_Control.bGM_Control.UIBGM();
        zhuye.SetActive(true);
        shangdian.SetActive(false);
        xuanguan.SetActive(false);
        txt_jinbi.text = PlayerPrefs.GetInt("jinBi", 0) + ""; ;
    }
    public void ShangDianDianJi()
    {
        BGM_Control.bGM_Control.UIBGM();
        zhuye.SetActive(false);
        shangdian.SetActive(true);
        xuanguan.SetActive(false);
        txt_jinbi.text = PlayerPrefs.GetInt("jinBi", 0) + ""; ;
    }
    public void XuanGuanDianJi()
    {
        BGM_Control.bGM_Control.UIBGM();
        zhuye.SetActive(false);
        shangdian.SetActive(false);
        xuanguan.SetActive(true);
        txt_jinbi.text = PlayerPrefs.GetInt("jinBi", 0) + ""; ;
    }
    void Awake () {
        // Keeps the first instance. A later one destroys its GameObject, but still runs the rest
        // of Awake because Destroy takes effect at the end of the frame.
        if (uIManager==null)
        {
            uIManager = this;
        }
        else
        {
            Destroy(gameObject);
        }

        ShengYinSheZhi();
        // Awake reads PlayerInfoData.playerInfoData, so that object must already exist when this
        // runs; new users get isXinShouYinDao 0, all others 1.
        if (PlayerInfoData.playerInfoData.isNewUser==true)
        {
            isXinShouYinDao = 0;
        }
        else
        {
            isXinShouYinDao = 1;
        }
    }

    public void AddJinBi(int i)
    {
        // Adds i to the stored total, starting from i alone when the key is missing, caches the
        // result in jinBi and saves. A negative i lowers the total with no floor.
        if (PlayerPrefs.HasKey("jinBi"))
        {
            jinBi = PlayerPrefs.GetInt("jinBi") + i;
        }
        else
        {
            jinBi = i;
        }
        PlayerPrefs.SetInt("jinBi", jinBi);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 减金币
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public bool JianJinBi(int i)
    {
        // Returns true and saves only when the stored total covers i; otherwise PlayerPrefs is
        // unchanged and jinBi holds the re-read total. Example: a total of 50 with i 80 gives
        // false, and i 30 leaves 20.
        bool isjian = false;
        if (PlayerPrefs.HasKey("jinBi"))
        {
            jinBi = PlayerPrefs.GetInt("jinBi");
        }
        else
        {
            jinBi = 0;
        }

        if (jinBi >= i)
        {
            jinBi -= i;
            isjian = true;
            PlayerPrefs.SetInt("jinBi", jinBi);
            PlayerPrefs.Save();
        }


        return isjian;
    }
    //跳雷界面

    public GameObject liwu;
    public GameObject liwuguanbi ;
    public LiWuJiShi liWuJiShi;

    /// <summary>
    /// Cache of the value last read or written by AddJinBi and JianJinBi; the tab methods read the
    /// PlayerPrefs key, not this field.
    /// </summary>
    public int jinBi;
    public void LiWuGuanBi()
    {
        liwu.SetActive(false);
        liwuguanbi.SetActive(false);
    }
    /// <summary>
    /// 跳雷
    /// </summary>
    public void LiWu()
    {
    }
    /// <summary>
    /// 跳雷结果
    /// </summary>
    public void LiWu1()
    {
        // Integer Range gives 0 to 3 with equal odds. The matching PlayerPrefs counter goes up by
        // one, is saved and page_Tail is refreshed; the gift objects close in every case.
        int i = UnityEngine.Random.Range(0, 4);
        if (i == 0)
        {
            int cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0) + 1;
            PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
            PlayerPrefs.Save();
            page_Tail.DaoJuShuaXin();
                }
        else if (i == 1)
        {
            int huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0) + 1;
            PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
            PlayerPrefs.Save();
            page_Tail.DaoJuShuaXin();
                   }
        else if (i == 2)
        {
            int huojianhegnCount = PlayerPrefs.GetInt("HuoJianHenCount", 0) + 1;
            PlayerPrefs.SetInt("HuoJianHenCount", huojianhegnCount);
            PlayerPrefs.Save();
            page_Tail.DaoJuShuaXin();
                    }
        else if (i == 3)
        {
            int shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0) + 1;
            PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
            PlayerPrefs.Save();
            page_Tail.DaoJuShuaXin();
        }
        LiWuGuanBi();
    }
    public UiWinPanel winPanel;
    public UIGameOverPanel gameOverPanel;
    public UIPage_Head page_Head;
    public UIPage_Tail page_Tail;
    public GameObject DaZhuangPan;
    /// <summary>
    /// 点击大转盘
    /// </summary>
    public void DianjiDaZhuanPan()
    {
        PlayManager.playManager.isBuKeDianJi = true;
        DaZhuangPan.SetActive(true);
    }
    /// <summary>
    /// 点击关闭大转盘
    /// </summary>
    public void DianjiGuanbiDaZhuanPan()
    {
        PlayManager.playManager.isBuKeDianJi = false;
        DaZhuangPan.SetActive(false);
    }
    public float piaofut;
    public float piaofucd;
    void Start () {

        // pid must be set first, since the rest of Start and every Update frame read it.
        pid = PlayerInfoData.playerInfoData;

        // Needs a ShenHeBan component on this same GameObject.
        transform.GetComponent<ShenHeBan>().Init();
      
        // Opens xinrendalibao if it is unclaimed and config_status is not 3. Otherwise, outside
        // config_status 3, the xinshouyindao step matching the player's progress opens; with
        // config_status 3 neither opens.
        if (PlayerInfoData.playerInfoData.Get_isChuShiHongBaoLingQu() == false && pid.config_status != 3)
        {
            XinRenHongBaoJieMianShow();
        }else
        {
            if (pid.config_status != 3)
            {
                if (pid.Get_jiwoCount() == 0)
                {
                    Xinshouyindao1Show();
                }
                else if (GameManager.gameManager.openLevel == 1 && PlayerPrefs.GetInt("isXinShouYinDao", 0) == 0)
                {
                    Xinshouyindao2Show();
                }
            }
        }
        ZhuYeHongBaoAllCountShuaXin(pid.Get_hongbaoAllcount());
        // Both intervals are read once here, so later changes in PlayerInfoData do not reach the
        // running timers.
        piaofucd = pid.Get_piaofuhongbao_timecd();
        zaixianhongbaocd = pid.Get_zaiXianHongBaoCd();
        fengxiangjiemian.GetComponent<FenXiangJieMian>().FenXiangJieMian_InIt();
    }
    public float zaixianhongbaoT;
    public float zaixianhongbaocd;
    public bool iszaixianhongbao=false;
    void Update () {
        // Timer runs while nothing is pending, claims remain below the limit and config_status is
        // not 3. When it fires it sets iszaixianhongbao and opens zaixiandalibao, and it stays
        // stopped until that flag is cleared.
        if (iszaixianhongbao == false)
        {
            if (pid.Get_zaiXianHongBaoLingQuShu() < pid.Get_zaiXianHongBaoGeShu() && pid.config_status != 3)
            {
                zaixianhongbaoT += Time.deltaTime;
                if (zaixianhongbaoT >= zaixianhongbaocd)
                {
                    iszaixianhongbao = true;
                    zaixianhongbaoT = 0;
                    ZaiXianHongBaoJieMianShow();
                }
            }
        }

        // Both copies share the timer piaofut: it counts first toward the left copy, then again
        // toward the right one. Example: with piaofucd 30, left appears at about 30 s and right
        // about 30 s later, after which both flags are set and nothing more spawns.
        if (pid.Get_piaofuhongbao_count() < pid.Get_piaofuhongbao_maxcount())
        {
            if (pid.config_status != 3)
            {
                if (ispiaofuzou == false)
                {
                    piaofut += Time.deltaTime;
                    if (piaofut >= piaofucd)
                    {
                        piaofut = 0;
                        PiaoFuHongBaoZuo();
                    }
                }
                else
                {
                    if (ispiaofuyou == false)
                    {
                        piaofut += Time.deltaTime;
                        if (piaofut >= piaofucd)
                        {
                            piaofut = 0;
                            PiaoFuHongBaoYou();
                        }
                    }
                }
            }
        }
        
    }
}
