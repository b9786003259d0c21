using UnityEngine;
using Sirenix.OdinInspector;

/// <summary>
/// Screen-space-camera and world canvases need a camera, and prefabs cannot reference the scene's
/// camera directly.
/// </summary>
public class CanvasCameraSetter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SetMainCamera();
    }

    [Button]
    public void SetMainCamera()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            // Camera.main may be null when no camera has the MainCamera tag, leaving the canvas
            // without a camera.
            canvas.worldCamera = Camera.main;
        }
    }
}
