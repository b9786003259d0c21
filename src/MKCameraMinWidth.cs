/*
 * Enlarges the main orthographic camera's size so its visible half-width never drops below
 * MinWidth.
 */
using UnityEngine;

public class MKCameraMinWidth : MonoBehaviour
{
    public float MinWidth;

    void Start()
    {
        ResizeCamera();
    }

    public void ResizeCamera()
    {
        float screenRatio = Screen.width / (float)Screen.height;
     
        float width = Camera.main.orthographicSize * screenRatio;

        if (width < MinWidth)
        {
            // With size 5 and a 0.5 aspect, the width is 2.5. A MinWidth of 4 makes the size 8, so
            // the width becomes 4.
            Camera.main.orthographicSize = Camera.main.orthographicSize * MinWidth / width;
        }
    }
}
