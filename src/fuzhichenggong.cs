using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Self-closing pop-up; End returns it to the object pool.
/// </summary>
public class fuzhichenggong : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void End()
    {
        GameObjectPool.instance.IntoPool(gameObject);
    }

}
