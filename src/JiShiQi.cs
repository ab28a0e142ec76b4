using UnityEngine;

/// <summary>
/// Counts up each frame and returns its own object to the pool once cd seconds have passed, so
/// pooled effects clean themselves up.
/// </summary>
public class JiShiQi : MonoBehaviour
{

    public float timecd=0;
    public float cd = 3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timecd += Time.deltaTime;

        if(timecd>= cd)
        {
            // Reset before pooling so the object starts a fresh countdown when it is taken out
            // again.
            timecd = 0;
            GameObjectPool.instance.IntoPool(this.gameObject);
        }
    }
}
