using UnityEngine;

/// <summary>
/// Holds no logic; both lifecycle methods are empty.
/// </summary>
public class ChuanShanJiaGuangGao : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
