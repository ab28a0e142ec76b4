using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One history row.
/// </summary>
public class TiXianJiLuItem : MonoBehaviour
{
    public Text tixianzhuangtai;
    public Text tixianshijian;
    public Text tixianjiner;
    /// <summary>
    /// Empties all three fields for unused rows.
    /// </summary>
    public void Kong()
    {
        tixianzhuangtai.text = "";
        tixianshijian.text = "";
        tixianjiner.text = "";
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
