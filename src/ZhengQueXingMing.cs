using UnityEngine;

/// <summary>
/// Pop-up that returns itself to the object pool when End is called.
/// </summary>
public class ZhengQueXingMing : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }


    public void End()
    {
        GameObjectPool.instance.IntoPool(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
