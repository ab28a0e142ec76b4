using UnityEngine;

public class ChengZhangJiaShu : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Hides this panel's own GameObject, which also stops its Update until it is shown again.
    /// </summary>
    public void End()
    {
        gameObject.SetActive(false);
    }
    
}
