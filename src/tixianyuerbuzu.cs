using UnityEngine;

/// <summary>
/// Self-closing pop-up; End returns it to the object pool.
/// </summary>
public class tixianyuerbuzu : MonoBehaviour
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
