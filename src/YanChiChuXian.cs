using UnityEngine;

/// <summary>
/// Hides the close button on every enable and shows it again three seconds later.
/// </summary>
public class YanChiChuXian : MonoBehaviour
{
    public GameObject guan;

    public GongXiHuoDeHongBaoLeiXing xiHuoDeHongBaoLeiXing;
    // Use this for initialization
    void Start()
    {

    }
    private void OnEnable()
    {
        guan.SetActive(false);
        // Invoke calls by method name, so renaming GuanShow silently breaks the delay.
        Invoke("GuanShow", 3);
    }
    public void GuanShow()
    {
        guan.SetActive(true);
    }
    public void XinRenDaLiBao()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
