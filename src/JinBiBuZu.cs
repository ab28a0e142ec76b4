using UnityEngine;

public class JinBiBuZu : MonoBehaviour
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
    /// Returns this object to the pool instead of destroying it.
    /// </summary>
    public void End()
    {
        GameObjectPool.instance.IntoPool(this.gameObject);
    }
}
