/*
 * A flying red-voucher marker. It shows its amount in gold text over the gold sprite when isjin is
 * set, otherwise in white text over the plain sprite. When its flight ends it updates the home
 * total display and returns itself to the object pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hongbaodifly : MonoBehaviour
{
    public int hongbaoquan;
    public float beishu;
    public bool isjin;
    public Sprite jin;
    public Sprite putong;
    public Image tu;
    public GameObject jinzi;
    public GameObject baizi;

    // Start is called before the first frame update
    void Start()
    {
        HongBaoFlyShuaXin();
    }

    public void HongBaoFlyShuaXin()
    {
        if (isjin == true)
        {
            tu.sprite = jin;
            jinzi.SetActive(true);
            jinzi.GetComponent<Text>().text = "+" + hongbaoquan;
            baizi.SetActive(false);
        }
        else
        {
            tu.sprite = putong;
            baizi.SetActive(true);
            jinzi.SetActive(false);
            baizi.GetComponent<Text>().text = "+" + hongbaoquan;
        }
    }

    public void FlyEnd()
    {
        // The display gets hongbaoquanAllCount plus this amount; the stored total is credited
        // separately through JiAllCount.LinShiHongBao.
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaoquan);
        GameObjectPool.instance.IntoPool(this.gameObject);
    }
}
