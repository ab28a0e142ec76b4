/*
 * Scales a UI element for screens other than 1080x2280, applying the smaller of the two axis
 * ratios to both its scale and its anchored position.
 */
using UnityEngine;

public class UISP : MonoBehaviour
{
    void Start()
    {
        ScreenUISelfAdptation(this.gameObject.transform);
    }
    public void ScreenUISelfAdptation(Transform scaleUI)
    {

        float x = Screen.width / 1080f;
        float y = Screen.height / 2280f;
        float tx = 0;
        float ty = 0;

        // Example: a 720x1280 screen gives ratios of 0.667 and 0.561, so both become 0.561.
        if (x < y)
        {
            y = x;
        }
        else
            x = y;


        var aPos = scaleUI.GetComponent<RectTransform>().anchoredPosition;
        tx = aPos.x * x;
        ty = aPos.y * y;
        scaleUI.localScale = new Vector3(this.gameObject.transform.localScale.x * x, this.gameObject.transform.localScale.y * y, 1f);
        scaleUI.GetComponent<RectTransform>().anchoredPosition = new Vector2(tx, ty);

    }


}
