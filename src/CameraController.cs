using UnityEngine;

public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Runs once in Start. Example: 1920x1200 gives 1.6/1.778 = 0.9, so height is 0.9 with 0.05
    /// bars top and bottom. 2560x1080 gives 1.333, so width is 0.75 and x is 0.125.
    /// </summary>
    void Start()
    {
        setRatio();
    }

    public void setRatio()
    {
        // set the desired aspect ratio (the values in this example are
        // hard-coded for 16:9, but you could make them into public
        // variables instead so you can set them at design time)
        float targetaspect = 16.0f / 9.0f;
        // determine the game window's current aspect ratio
        float windowaspect = (float)Screen.width / Screen.height;
        // current viewport height should be scaled by this amount
        float scaleheight = windowaspect / targetaspect;
        // obtain camera component so we can modify its viewport
        Camera camera = GetComponent<Camera>();
        // if scaled height is less than current height, add letterbox
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else //add pillarbox
        {
            float scalewidth = 1.0f / scaleheight;
            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
    }
}
