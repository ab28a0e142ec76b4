/*
 * Runs a shop panel that sells four stock items for coins and keeps every count in PlayerPrefs.
 * Start calls ShangDianShuaXin, which reloads the coin total and the four counts from PlayerPrefs
 * into the public fields and shows the coins. Each purchase asks UIManager.uIManager.JianJinBi
 * about its price (50, 100, 100 or 200). On true it adds one to the stored count, saves and
 * reloads. On false it takes a jinbibuzu object from GameObjectPool at t and parents it under t.
 * The fields are only a cache that ShangDianShuaXin refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShangDianUi : MonoBehaviour
{
    /// <summary>
    /// Copy of the PlayerPrefs key jinBi. It changes only when ShangDianShuaXin runs, so it lags
    /// any coin change until the next reload.
    /// </summary>
    public int jinbi;   //拥有的金币
    public int cuiziCount;  
    public int huojianshuCount;
    public int huojianhenCount;
    public int shuaxinCount;
    public Text txt_jinbi;
    public GameObject jinbibuzu;//金币不足
    public Transform t;
    // Start is called before the first frame update
    void Start()
    {
        ShangDianShuaXin();
    }
    //商店刷新
    public void ShangDianShuaXin()
    {
        jinbi = PlayerPrefs.GetInt("jinBi", 0);
        cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0);
        huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0);
        huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0);
        shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0);
        txt_jinbi.text = jinbi+"";
    }
    //购买崔子
    public void GouMaiCuiZi()
    {
        if (UIManager.uIManager.JianJinBi(50))
        {
            // Reads the stored count rather than the cached field, so a stored 3 becomes 4 even if
            // cuiziCount is stale.
            cuiziCount = PlayerPrefs.GetInt("CuiZiCount", 0) + 1;
            PlayerPrefs.SetInt("CuiZiCount", cuiziCount);
            PlayerPrefs.Save();
            ShangDianShuaXin();
        }
        else
        {
            //显示金币不足
            Debug.Log(jinbibuzu);
            Debug.Log(t.position);
            GameObjectPool.instance.GetPool(jinbibuzu, t.position).transform.parent = t;
        }
    }
    //购买活箭树
    public void GouMaiHuoJianShu()
    {
        if (UIManager.uIManager.JianJinBi(100))
        {
            huojianshuCount = PlayerPrefs.GetInt("HuoJianShuCount", 0) + 1;
            PlayerPrefs.SetInt("HuoJianShuCount", huojianshuCount);
            PlayerPrefs.Save();
            ShangDianShuaXin();
        }
        else
        {
            //显示金币不足
            GameObjectPool.instance.GetPool(jinbibuzu, t.position).transform.parent = t;

        }
    }
    //购买活箭恨
    public void GouMaiHuoJianHen()
    {
        if (UIManager.uIManager.JianJinBi(100))
        {
            huojianhenCount = PlayerPrefs.GetInt("HuoJianHenCount", 0) + 1;
            PlayerPrefs.SetInt("HuoJianHenCount", huojianhenCount);
            PlayerPrefs.Save();
            ShangDianShuaXin();
        }
        else
        {
            //显示金币不足
            GameObjectPool.instance.GetPool(jinbibuzu, t.position).transform.parent = t;

        }
    }
    //购买刷新
    public void GouMaiShuaXin()
    {
        if (UIManager.uIManager.JianJinBi(200))
        {
            shuaxinCount = PlayerPrefs.GetInt("ShuaXinCount", 0) + 1;
            PlayerPrefs.SetInt("ShuaXinCount", shuaxinCount);
            PlayerPrefs.Save();
            ShangDianShuaXin();
        }
        else
        {
            //显示金币不足
            GameObjectPool.instance.GetPool(jinbibuzu, t.position).transform.parent = t;

        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
