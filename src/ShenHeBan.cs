/*
 * When config_status is 3, Init switches the scene into an alternate presentation. It hides
 * several objects, buttons and the points label, shows others, and swaps sprites on images, on
 * QiRiQianDaoControl and on every entry in jiAllCount.jInfo_list. For any other config_status it
 * changes nothing, so the scene keeps its default setup. Init runs from Start and relies on
 * PlayerInfoData.playerInfoData already holding config_status by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShenHeBan : MonoBehaviour
{
    public GameObject yuedengyu;
    public GameObject yaoqingzhuanqian;
    public GameObject tanchuangyuehuan;
    public GameObject tixian;
    public GameObject jieshuotanchuang;
    public Sprite daijiesuo;
    public GameObject guwuguanggao;
    public GameObject yingyangjiguanggao;
    public Sprite xinRenHongBao;
    public Sprite shouhuohongbao;
    public Sprite xinRenHongBao_btn;
    public Sprite shouhuohongbao_btn;
    public Image image_xinRenHongBao;
    public Image image_shouhuohongbao;
    public Image image_xinRenHongBao_btn;
    public Image image_shouhuohongbao_btn;
    public GameObject duihuanjiemian;
    public Sprite dazhuanpan;
    public Image image_dazhuanpan;
    public QiRiQianDaoControl qiRiQianDaoControl;
    public Sprite weilingqu;
    public Sprite yilingqu;
    public JiAllCount jiAllCount;
    public Sprite lv1;

    public GameObject jidan_huan_hongbao;
    public GameObject zhuye_hoongbao;
    public GameObject jidan_shangfu_yuzhiti;
    public Sprite sprite_kapianshouhuo;

    public GameObject qiandao_btn;
    public GameObject dazhuanpan_btn;
    public Image jidanshencanjiasuzi_img;
    public Image jidancanliangjiasuzi_img;
    public Sprite jidanshencanjiasuzi_sprite;
    public Sprite jidancanliangjiasuzi_sprite;
    public void DuihuanjiemianShow()
    {
        duihuanjiemian.SetActive(true);
    }
    public void DuihuanjiemianNoShow()
    {
        duihuanjiemian.SetActive(false);
    }

    private void Awake()
    {

    }
    /// <summary>
    /// Every change here is one-way: nothing in this class restores the default objects or sprites
    /// if config_status changes later.
    /// </summary>
    public void Init()
    {
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            UIManager.uIManager.shenhe_all.gameObject.SetActive(true);
            UIManager.uIManager.text_hongbaoquanAllCount.gameObject.SetActive(false);
            qiandao_btn.SetActive(false);
            dazhuanpan_btn.SetActive(false);
            zhuye_hoongbao.SetActive(false);
            jidan_huan_hongbao.SetActive(true);

            jidancanliangjiasuzi_img.sprite = jidancanliangjiasuzi_sprite;
            jidanshencanjiasuzi_img.sprite = jidanshencanjiasuzi_sprite;
            for (int i = 0; i < jiAllCount.jInfo_list.Count; i++)
            {
                // hongbaofly is pointed at jidan_shangfu_yuzhiti for every entry, replacing
                // whatever the entry held before.
                jiAllCount.jInfo_list[i].hongbaofly = jidan_shangfu_yuzhiti;
                // Find looks up a direct child by its exact name. If the child is renamed, Find
                // returns null and the GetComponent call throws.
                jiAllCount.jInfo_list[i].shouhuohongbao.transform.Find("Image (1)").GetComponent<Image>().sprite = sprite_kapianshouhuo;
            }

            yuedengyu.SetActive(false);
            yaoqingzhuanqian.SetActive(false);
            tixian.SetActive(false);
            tanchuangyuehuan.SetActive(true);
            guwuguanggao.SetActive(false);
            yingyangjiguanggao.SetActive(false);
            jieshuotanchuang.SetActive(true);
            image_xinRenHongBao.sprite = xinRenHongBao;
            image_xinRenHongBao_btn.sprite = xinRenHongBao_btn;
            image_shouhuohongbao.sprite = shouhuohongbao;
            image_shouhuohongbao_btn.sprite = shouhuohongbao_btn;
            image_dazhuanpan.sprite = dazhuanpan;
            // The new sprite pair is assigned before the redraw, because QiRiQianDaoShuaXin copies
            // one of these fields into the button image.
            qiRiQianDaoControl.yilingqu = yilingqu;
            qiRiQianDaoControl.weilingqu = weilingqu;
            qiRiQianDaoControl.QiRiQianDaoShuaXin();

            // Each entry receives lv1 before its LvShuaXin call, so it redraws with the new
            // sprite.
            for (int i = 0; i < jiAllCount.jInfo_list.Count; i++)
            {
                jiAllCount.jInfo_list[i].img_lv1 = lv1;
                jiAllCount.jInfo_list[i].LvShuaXin();
            }
        }
    }
    void Start()
    {
        Init();

    }
    void Update()
    {

    }


}
