/*
 * Widens the camera's field of view once at startup so a 1080x2280 portrait layout still fits
 * screens that are proportionally taller.
 */
using UnityEngine;

public class CameraSP : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int nDesignResolutionWidth = 1080;
        int nDesignResolutionHeight = 2280;
        int nDeviceResolutionHeightAdjust;
        float current_aspect;

        current_aspect = System.Convert.ToSingle(Screen.height) / Screen.width;
        // Only screens taller than about 2.11 height per width are adjusted. For example,
        // 1080x2400 gives an adjusted height of 2400 and a factor of 2400/2280 ≈ 1.053, so a 60°
        // FOV becomes about 63.2°. Other screens get factor 1.
        if (current_aspect > (System.Convert.ToSingle(nDesignResolutionHeight) / nDesignResolutionWidth))
        {
            nDeviceResolutionHeightAdjust = Mathf.RoundToInt((System.Convert.ToSingle(nDesignResolutionWidth) / Screen.width) * Screen.height);
        }
        else
        {
            nDeviceResolutionHeightAdjust = nDesignResolutionHeight;
        }
        Camera cam = GetComponent<Camera>();
        float cameraFOV = System.Convert.ToSingle(nDeviceResolutionHeightAdjust * 1f / nDesignResolutionHeight);
        cam.fieldOfView = cam.fieldOfView * cameraFOV;

    }

}
