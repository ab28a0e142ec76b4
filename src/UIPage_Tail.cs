/*
 * Keeps four item counts (cuizi, huojianshu, huojianhen, shuaxin) in PlayerPrefs and mirrors them
 * into this panel's labels, placeholder images and availability flags. DaoJuShuaXin reloads the
 * counts from PlayerPrefs and sets the is_ flags, and every method that grants or spends an item
 * writes PlayerPrefs first and then calls it. Using an item spends one when its flag is set.
 * Otherwise it opens a purchase panel when config_status is 3, or starts an ad request whose
 * chained callbacks grant one item. Items can also be bought for 1000 from the hongbao total,
 * granted through the purchase panel selected by goumaidaoju, or granted by the ShenHe methods
 * that close a reward panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIPage_Tail : MonoBehaviour
{
    /// <summary>
    /// Purchase panel. JinBiGouMai hides it in the cuizi branch when the charge succeeds, and
    /// GuangGaoGouMai1 and GuanBiGouMai always hide it.
    /// </summary>
    public GameObject goumaijiemian;
    public GameObject cuizi;
    public GameObject huojianshu;
    public GameObject huojianhen;
    public GameObject shuxin;
    //崔子
    public int cuiziCount;
    //火箭殊
    public int huojianshuCount;
    //火箭横
    public int huojianhenCount;
    //刷新
    public int shuaxinCount;

    //显示的篇酸闷华
    public Text txt_cuiziCount;
    /// <summary>
    /// Each label shows its item's count. When the count is 0, the label is rewritten only if
    /// config_status is 3; otherwise it keeps the last text it was given.
    /// </summary>
    public Text txt_huojianshuCount;
    public Text txt_huojianhenCount;
    public Text txt_shuaxinCount;

    //生成哪个空了
    public GameObject img_cuiziCount;
    /// <summary>
    /// Placeholder images, shown while the matching count is 0 or less and hidden while it is
    /// positive; only DaoJuShuaXin toggles them.
    /// </summary>
    public GameObject img_huojianshuCount;
    public GameObject img_huojianhenCount;
    public GameObject img_shuaxinCount;


    //是否施法打开
    public bool is_cuiziCount;
    /// <summary>
    /// Availability flags derived from the counts by DaoJuShuaXin. The use methods test these flags
    /// rather than the counts, so the flags are correct only after a refresh that follows any
    /// PlayerPrefs change.
    /// </summary>
    public bool is_huojianshuCount;
    public bool is_huojianhenCount;
    public bool is_shuaxinCount;

   
  



    // 回调

    //崔子的变大的回调
    public Transform cuiziBianDa;
    //火箭殊的变大的回调
    public Transform huojianShuBianDa;
    //火箭横的边大的回调
    public Transform huojianHenBianDa;
    

    //购买插上
    public Text txt_jiage;

    /// <summary>
    /// Chooses which item JinBiGouMai and GuangGaoGouMai1 act on. Their branches compare it with
    /// cuizi, huojianshu, huojianhen and shuaxin.
    /// </summary>
    public Goumaidaoju goumaidaoju;
    //金币不足的的预制体
    public GameObject jinbibuzu;

    //抖动的回调
    public Transform t;
    //购买成功的回调
    public GameObject goumaichenggong;

    //激动不足的的预制体
    public GameObject jidanbuzu;
    //解锁成功的预制体
    public GameObject jiesuochenggong; 


    /// <summary>
    /// Reloads all four counts from PlayerPrefs, reading missing keys as 0, and rebuilds each
    /// item's UI. A positive count sets its flag, hides its placeholder and prints the number. Zero
    /// or less clears the flag and shows the placeholder. For example, CuiZiCount 2 gives
    /// is_cuiziCount true and the label "2". A count of 0 gives is_cuiziCount false, and the label
    /// reads "0" only when config_status is 3.
    /// </summary>
    public void DaoJuShuaXin()
    {
        cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
        huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
        huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
        shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);

        if (cuiziCount > 0)
        {
            is_cuiziCount = true;
            img_cuiziCount.SetActive(false);
            txt_cuiziCount.text = $"{cuiziCount}";

        }
        else
        {
            is_cuiziCount = false;

            // config_status 3 is also the value for which the use methods open a purchase panel
            // instead of requesting an ad. Only under that value is the zero written into the
            // label.
            if (PlayerInfoData.playerInfoData.config_status == 3)
            {
                img_cuiziCount.SetActive(true);
                txt_cuiziCount.text = $"{cuiziCount}";
            }
            else
            {
                img_cuiziCount.SetActive(true);

            }

        }


        if (huojianshuCount > 0)
        {

            is_huojianshuCount = true;
            img_huojianshuCount.SetActive(false);
            txt_huojianshuCount.text = $"{huojianshuCount}";
        }
        else
        {
            is_huojianshuCount = false;
            if (PlayerInfoData.playerInfoData.config_status == 3)
            {
                img_huojianshuCount.SetActive(true);
                txt_huojianshuCount.text = $"{huojianshuCount}";
            }
            else
            {
                img_huojianshuCount.SetActive(true);

            }

        }

        if (huojianhenCount > 0)
        {
            is_huojianhenCount = true;
            img_huojianhenCount.SetActive(false);
            txt_huojianhenCount.text = $"{huojianhenCount}";
        }
        else
        {
            is_huojianhenCount = false;

            if (PlayerInfoData.playerInfoData.config_status == 3)
            {

                img_huojianhenCount.SetActive(true);

                txt_huojianhenCount.text = $"{huojianhenCount}";
            }
            else
            {
                img_huojianhenCount.SetActive(true);
            }
        }




        if (shuaxinCount > 0)
        {
            is_shuaxinCount = true;
            img_shuaxinCount.SetActive(false);
            txt_shuaxinCount.text = $"{shuaxinCount}";
        }
        else
        {
            is_shuaxinCount = false;
            if (PlayerInfoData.playerInfoData.config_status == 3)
            {
                img_shuaxinCount.SetActive(true);
                txt_shuaxinCount.text = $"{shuaxinCount}";
            }
            else
            {
                img_shuaxinCount.SetActive(true);
            }
        }

    }

    //解锁崔子道具
    public void CuiZiDaoJuShiYongShenHe()
    {
        // Grants one cuizi, starting from the stored value rather than the field. It then
        // refreshes, hides the cuizi reward panel, calls JiInfo_ShenHeFangFa and clears
        // isBuKeDianJi.
        cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
        cuiziCount += 1;
        PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
        UIManager.uIManager.cuiZiHuoDeMianBan.SetActive(false);



        UIManager.uIManager.JiInfo_ShenHeFangFa();
        PlayManager.playManager.isBuKeDianJi = false;
    }

    ///崔子道具购买审核
    public void CuiZiDaoJuGouMai_ShenHe()
    {
        // Costs 1000 from the hongbao total. With 1500, the total drops to 500 and one cuizi is
        // added. With 999, nothing is spent or granted and the jidanbuzu prefab appears instead.
        // The cuizi purchase panel closes in both cases.
        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() >= 1000)
        {

            //计蛋变少
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - 1000);
            // Pushes the reduced total to the main page display before the item is granted.
            UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
            cuiziCount += 1;
            PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
            PlayerPrefs.Save();
            DaoJuShuaXin();
            UIManager.uIManager.GoumaicuizijiemianNoShow();
            //购买崔子成功
            GameObject obj1 = GameObjectPool.instance.GetPool(goumaichenggong, this.transform.parent.position);
            obj1.transform.parent = this.transform.parent;
        }
        else

        {
            //失败
            UIManager.uIManager.GoumaicuizijiemianNoShow();
            GameObject obj = GameObjectPool.instance.GetPool(jidanbuzu, this.transform.parent.position);
            obj.transform.parent = this.transform.parent;
        }
    }

    //解锁伙箭舒道具
    public void HuoJianShuDaoJuShiYong_ShenHe()
    {
        // Same 1000-cost exchange as the cuizi purchase, but it grants one huojianshu and closes
        // the huojianshu purchase panel.
        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() >= 1000)
        {

            //计蛋变少
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - 1000);
            UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
            huojianshuCount += 1;
            PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
            PlayerPrefs.Save();
            DaoJuShuaXin();
            UIManager.uIManager.GoumaihuojianshujiemianNoShow();
            //购买成功
            GameObject obj1 = GameObjectPool.instance.GetPool(goumaichenggong, this.transform.parent.position);
            obj1.transform.parent = this.transform.parent;
        }
        else
        {
            UIManager.uIManager.GoumaihuojianshujiemianNoShow();
            //失败
            GameObject obj = GameObjectPool.instance.GetPool(jidanbuzu, this.transform.parent.position);
            obj.transform.parent = this.transform.parent;
        }
    }

    //解锁伙箭横道具
    public void HuoJianHenDaoJuShiYong_ShenHe()
    {
        // Same 1000-cost exchange, granting one huojianhen and closing its purchase panel.
        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() >= 1000)
        {

            //计蛋变少
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - 1000);
            UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
            huojianhenCount += 1;
            PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
            
            PlayerPrefs.Save();
            DaoJuShuaXin();
            UIManager.uIManager.GoumaihuojianhengjiemianNoShow();
            //购买成功
            GameObject obj1 = GameObjectPool.instance.GetPool(goumaichenggong, this.transform.parent.position);
            obj1.transform.parent = this.transform.parent;
        }
        else
        {
            UIManager.uIManager.GoumaihuojianhengjiemianNoShow();
            //失败
            GameObject obj = GameObjectPool.instance.GetPool(jidanbuzu, this.transform.parent.position);
            obj.transform.parent = this.transform.parent;
        }
    }


    //刷新道具的使用
    public void ShuaXinDaoJuShiYong_ShenHe()
    {
        // Same 1000-cost exchange, granting one shuaxin and closing its purchase panel.
        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() >= 1000)
        {

            //计蛋变少
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - 1000);
            UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);
            shuaxinCount += 1;
            PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
            PlayerPrefs.Save();
            DaoJuShuaXin();
            UIManager.uIManager.GoumaishuijijiemianNoShow();
            //购买成功
            GameObject obj1 = GameObjectPool.instance.GetPool(goumaichenggong, this.transform.parent.position);
            obj1.transform.parent = this.transform.parent;
        }
        else
        {
            UIManager.uIManager.GoumaishuijijiemianNoShow();
            //失败
            GameObject obj = GameObjectPool.instance.GetPool(jidanbuzu, this.transform.parent.position);
            obj.transform.parent = this.transform.parent;
        }
    }





    //崔子道具使用
    public void CuiZiDaoJuShiYong()
    {

        // Use is refused while clicks are blocked or while any of the three targeted item states
        // is already set. This keeps only one of them pending at a time and stops the 1.3x
        // enlargement from stacking through this path.
        if (!PlayManager.playManager.BlockClicks && !PlayManager.playManager.isHuoJianShuDaoJuZhuangTai && !PlayManager.playManager.isHuoJianHenDaoJuZhuangTai && !PlayManager.playManager.isCuiZiDaoJuZhuangTai)
        {
            BGM_Control.bGM_Control.UIBGM();
            // Relies on the flag from the last DaoJuShuaXin, and the decrement uses the count
            // loaded at that time.
            if (is_cuiziCount == true)
            {
                // Example: a count of 1 becomes 0 and is saved, and the refresh that follows
                // clears is_cuiziCount and shows the placeholder.
                cuiziCount -= 1;
                PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
                PlayerPrefs.Save();
                PlayManager.playManager.isCuiZiDaoJuZhuangTai = true;
                CuiZiFangDa();

                DaoJuShuaXin();
            }
            else
            {
                // With none left, config_status 3 opens the cuizi purchase panel, and any other
                // value starts an ad request instead.
                if (PlayerInfoData.playerInfoData.config_status == 3)
                {
                    UIManager.uIManager.GoumaicuizijiemianShow();
                }
                else
                {
                    // Fills the request fields on the HuoDuanJieKou instance, then stores
                    // CuiZi_Http in _HuiDiao before starting AdGet. Because _HuiDiao is static, it
                    // holds only the callback of the most recently chosen item.
                    HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_DaoJuJiLi;
                    HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                    HuoDuanJieKou._HuiDiao = CuiZi_Http;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());

                }
            }
        }

    }

    /// <summary>
    /// Second link of the ad chain. It registers CuiZiHuiDiao as the static _HuiDiao of
    /// ChuanShanJiaGuangGaoDengLu before calling ShiPinShow, so the reward callback is in place
    /// when the video is requested.
    /// </summary>
    public void CuiZi_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = CuiZiHuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();

    }


    //火箭竖道具的使用
    public void HuoJianShuDaoJuShiYongShenHe()
    {
        // Grants one huojianshu from the stored value, refreshes, hides the huojianshu reward
        // panel and clears isBuKeDianJi, the same as the cuizi grant.
        huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
        huojianshuCount += 1;
        PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
        UIManager.uIManager.huoJianShuHuoDeMianBan.SetActive(false);



        UIManager.uIManager.JiInfo_ShenHeFangFa();
        PlayManager.playManager.isBuKeDianJi = false;
    }

    //火箭竖道具的使用
    public void HuoJianShuDaoJuShiYong()
    {

        // Same rules as the cuizi use, except that it sets the huojianshu state and enlarges
        // huojianShuBianDa.
        if (!PlayManager.playManager.BlockClicks && !PlayManager.playManager.isHuoJianShuDaoJuZhuangTai && !PlayManager.playManager.isHuoJianHenDaoJuZhuangTai && !PlayManager.playManager.isCuiZiDaoJuZhuangTai)
        {
            BGM_Control.bGM_Control.UIBGM();
            if (is_huojianshuCount == true)
            {
                huojianshuCount -= 1;
                PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
                PlayerPrefs.Save();
                PlayManager.playManager.isHuoJianShuDaoJuZhuangTai = true;
                HuoJianShuFangDa();
                DaoJuShuaXin();
            }
            else
            {
                if (PlayerInfoData.playerInfoData.config_status == 3)
                {
                    UIManager.uIManager.GoumaihuojianshujiemianShow();
                }
                else
                {
                    HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_DaoJuJiLi;
                    HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                    HuoDuanJieKou._HuiDiao = HuoJianShu_Http;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());

                }
            }

        }
    }

    /// <summary>
    /// Registers HuojianshuHuiDiao as the video reward callback, then shows the video.
    /// </summary>
    public void HuoJianShu_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = HuojianshuHuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();

    }

    //火箭横道具的使用
    public void HuoJianHenDaoJuShiYongShenHe()
    {
        // Grants one huojianhen, refreshes, hides its reward panel and clears isBuKeDianJi.
        huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
        huojianhenCount += 1;
        PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
        UIManager.uIManager.huoJianHengHuoDeMianBan.SetActive(false);

        UIManager.uIManager.JiInfo_ShenHeFangFa();
        PlayManager.playManager.isBuKeDianJi = false;
    }

    //火箭横道具的使用
    public void HuoJianHenDaoJuShiYong()
    {

        if (!PlayManager.playManager.BlockClicks && !PlayManager.playManager.isHuoJianShuDaoJuZhuangTai && !PlayManager.playManager.isHuoJianHenDaoJuZhuangTai && !PlayManager.playManager.isCuiZiDaoJuZhuangTai)
        {
            BGM_Control.bGM_Control.UIBGM();
            if (is_huojianhenCount == true)
            {
                huojianhenCount -= 1;
                PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
                // Unlike the other use methods, this one sets the state flag before the save; the
                // order does not change the stored count.
                PlayManager.playManager.isHuoJianHenDaoJuZhuangTai = true;
                PlayerPrefs.Save();
                HuoJianHenFangDa();
                DaoJuShuaXin();
            }
            else
            {
                if (PlayerInfoData.playerInfoData.config_status == 3)
                {
                    UIManager.uIManager.GoumaihuojianhengjiemianShow();
                }
                else
                {
                    HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_DaoJuJiLi;
                    HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                    HuoDuanJieKou._HuiDiao = HuoJianHen_Http;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());

                }
            }

        }
    }



    /// <summary>
    /// Registers HuojianhenHuiDiao as the video reward callback, then shows the video.
    /// </summary>
    public void HuoJianHen_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = HuojianhenHuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();

    }
    //刷新道具的使用
    public void ShuaXinDaoJuShiYongShenHe()
    {
        // Grants one shuaxin, refreshes, hides the shuiJi reward panel and clears isBuKeDianJi.
        shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);
        shuaxinCount += 1;
        PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();

        UIManager.uIManager.shuiJiHuoDeMianBan.SetActive(false);



        UIManager.uIManager.JiInfo_ShenHeFangFa();
        PlayManager.playManager.isBuKeDianJi = false;

    }

    //刷新道具的使用
    public void ShuaXinDaoJuShiYong()
    {


        // Only blocked clicks are checked here, so the three targeted item states do not prevent a
        // shuaxin use.
        if (!PlayManager.playManager.BlockClicks)
        {
            BGM_Control.bGM_Control.UIBGM();
            if (is_shuaxinCount == true)
            {
                shuaxinCount -= 1;
                PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
                // Only isShuaXinDaoJuZhuangTai is set; no transform is scaled for this item.
                PlayManager.playManager.isShuaXinDaoJuZhuangTai = true;
                PlayerPrefs.Save();
                DaoJuShuaXin();
            }
            else
            {
                if (PlayerInfoData.playerInfoData.config_status == 3)
                {
                    UIManager.uIManager.GoumaishuijijiemianShow();
                }
                else
                {
                    HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_DaoJuJiLi;
                    HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                    HuoDuanJieKou._HuiDiao = ShuaXin_Http;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());

                }
            }

        }
    }


    /// <summary>
    /// Registers ShuaxinHuiDiao as the video reward callback, then shows the video.
    /// </summary>
    public void ShuaXin_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = ShuaxinHuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();

    }


    //看完广告后的回调
    public void CuiZiHuiDiao()
    {
        // Ad reward that adds one cuizi and refreshes. Reading PlayerPrefs first bases the
        // increment on the saved value even when the field is stale.
        cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
        cuiziCount += 1;
        PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
    }

    /// <summary>
    /// Ad reward for huojianshu, following the same read, increment, save and refresh steps.
    /// </summary>
    public void HuojianshuHuiDiao()
    {
        huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
        huojianshuCount += 1;
        PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
    }

    /// <summary>
    /// Ad reward for huojianhen, following the same steps.
    /// </summary>
    public void HuojianhenHuiDiao()
    {
        huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
        huojianhenCount += 1;
        PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
    }

    /// <summary>
    /// Ad reward for shuaxin, following the same steps.
    /// </summary>
    public void ShuaxinHuiDiao()
    {
        shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);
        shuaxinCount += 1;
        PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
        PlayerPrefs.Save();
        DaoJuShuaXin();
    }





    //金币购买
    public void JinBiGouMai()
    {
        // Calls BuKeDianJi and plays the UI sound before anything is charged.
        PlayManager.playManager.BuKeDianJi();
        BGM_Control.bGM_Control.UIBGM();
        // Prices are cuizi 50, huojianshu 100, huojianhen 100 and shuaxin 200, each passed to
        // JianJinBi. When it returns false, the jinbibuzu prefab is shown. Only the cuizi branch
        // closes the purchase panel on success.
        if (goumaidaoju == Goumaidaoju.cuizi)
        {
            if (UIManager.uIManager.JianJinBi(50))
            {
                goumaijiemian.SetActive(false);
            }
            else
            {
                // The insufficient-coins prefab is taken from the pool at t's position and
                // parented to t.
                GameObject obj1 = GameObjectPool.instance.GetPool(jinbibuzu, t.position);
                obj1.transform.parent = t;
            }

        }
        else if (goumaidaoju == Goumaidaoju.huojianshu)
        {

            if (!UIManager.uIManager.JianJinBi(100))

            {
                GameObject obj1 = GameObjectPool.instance.GetPool(jinbibuzu, t.position);
                obj1.transform.parent = t;
            }
        }
        else if (goumaidaoju == Goumaidaoju.huojianhen)
        {

            if (!UIManager.uIManager.JianJinBi(100))

            {
                GameObject obj1 = GameObjectPool.instance.GetPool(jinbibuzu, t.position);
                obj1.transform.parent = t;
            }
        }
        else if (goumaidaoju == Goumaidaoju.shuaxin)
        {

            if (!UIManager.uIManager.JianJinBi(200))

            {
                GameObject obj1 = GameObjectPool.instance.GetPool(jinbibuzu, t.position);
                obj1.transform.parent = t;
            }
        }

    }


    //广告购买
    public void GuangGaoGouMai1()
    {
        // Adds one of the item chosen by goumaidaoju, closes the panel, then refreshes. If
        // goumaidaoju matches none of the four values, nothing changes after the sound.
        PlayManager.playManager.BuKeDianJi();
        BGM_Control.bGM_Control.UIBGM();
        if (goumaidaoju == Goumaidaoju.cuizi)
        {
            cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
            cuiziCount += 1;
            PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
            PlayerPrefs.Save();
            goumaijiemian.SetActive(false);
            DaoJuShuaXin();
        }
        else if (goumaidaoju == Goumaidaoju.huojianshu)
        {
            huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
            huojianshuCount += 1;
            PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
            PlayerPrefs.Save();
            goumaijiemian.SetActive(false);
            DaoJuShuaXin();

        }
        else if (goumaidaoju == Goumaidaoju.huojianhen)
        {
            huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
            huojianhenCount += 1;
            PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
            PlayerPrefs.Save();
            goumaijiemian.SetActive(false);
            DaoJuShuaXin();

        }
        else if (goumaidaoju == Goumaidaoju.shuaxin)
        {
            shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);
            shuaxinCount += 1;
            PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
            PlayerPrefs.Save();
            goumaijiemian.SetActive(false);
            DaoJuShuaXin();

        }
    }

    public void GuangGaoGouMai()
    {
       

    }


    //崔子放大回调
    public void CuiZiFangDa()
    {
        // Multiplies the scale by 1.3 on every axis, and CuiZiShuoXiao divides by the same factor.
        // A scale of (1,1,1) goes to (1.3,1.3,1.3) and back again, while two enlargements without
        // a shrink between them would give 1.69.
        cuiziBianDa.localScale = cuiziBianDa.localScale * 1.3f;
    }

    //崔子缩小回调
    public void CuiZiShuoXiao()
    {
        cuiziBianDa.localScale = cuiziBianDa.localScale / 1.3f;
    }

    //火箭炔放大回调
    public void HuoJianShuFangDa()
    {
        // Same 1.3 factor for huojianShuBianDa, undone by HuoJianShuShuoXiao.
        huojianShuBianDa.localScale = huojianShuBianDa.localScale * 1.3f;
    }

    //火箭炔缩小回调
    public void HuoJianShuShuoXiao()
    {
        huojianShuBianDa.localScale = huojianShuBianDa.localScale / 1.3f;
    }

    //火箭逛放大回调
    public void HuoJianHenFangDa()
    {
        // Same 1.3 factor for huojianHenBianDa, undone by HuoJianHenShuoXiao.
        huojianHenBianDa.localScale = huojianHenBianDa.localScale * 1.3f;
    }

    //火箭逛缩小回调
    public void HuoJianHenShuoXiao()
    {
        huojianHenBianDa.localScale = huojianHenBianDa.localScale / 1.3f;
    }

    //购买界面的关闭
    public void GuanBiGouMai()
    {
        // Plays the sound, hides the purchase panel and calls BuKeDianJi, as the purchase paths
        // do.
        BGM_Control.bGM_Control.UIBGM();
        goumaijiemian.SetActive(false);
        PlayManager.playManager.BuKeDianJi();
    }


    /// <summary>
    /// Initial refresh, so the is_ flags and labels match the saved counts before any button is
    /// used.
    /// </summary>
    void Start()
    {
        DaoJuShuaXin();
    }

    void Update()
    {

    }
}
