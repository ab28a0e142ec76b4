using UnityEngine;
using UnityEngine.UI;

public class GongXianZhiItemInfo : MonoBehaviour
{
    public Text tixianshijian;
    public Text tixianTudiname;
    public Text tixianjiner;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Blanks all three texts, so a row without an entry shows nothing.
    /// </summary>
    public void Kong()
    {
        tixianTudiname.text = "";
        tixianshijian.text = "";
        tixianjiner.text = "";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
