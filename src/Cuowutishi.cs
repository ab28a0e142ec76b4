using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Error-message popup; the caller sets the text and End hides it.
/// </summary>
public class Cuowutishi : MonoBehaviour
{
    public Text cuowutext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void TextShow(string s)
    {
        cuowutext.text = s;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only deactivates, so the same popup can be shown again.
    /// </summary>
    public void End()
    {
        gameObject.SetActive(false);
    }
}
