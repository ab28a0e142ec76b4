using UnityEngine;

public class GuLiTeXiaoYinCang : MonoBehaviour
{
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns this object to GameObjectPool for reuse instead of destroying it.
    /// </summary>
    public void End()
    {
        GameObjectPool.instance.IntoPool(this.gameObject);
    }
}
