/*
 * Holds one slot's display state, which QiRiQianDaoControl fills in. QiRiQianDaoShuaXin writes
 * hongbao as text and shows highLight and lingqu exactly when islight and islingqu are true.
 */
using UnityEngine;

using UnityEngine.UI;

public class QiRiQianDaoInfo : MonoBehaviour
{
    public Text hongbaoshu;
    public int hongbao;
    public bool islight;
    public GameObject highLight;
    public bool islingqu;
    public GameObject lingqu;

    // Start is called before the first frame update
    void Start()
    {

    }
    public void QiRiQianDaoShuaXin()
    {
        hongbaoshu.text = hongbao + "";
        if (islight)
        {
            highLight.SetActive(true);
        }
        else
        {
            highLight.SetActive(false);
        }
        if (islingqu)
        {
            lingqu.SetActive(true);
        }
        else
        {
            lingqu.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }


}
