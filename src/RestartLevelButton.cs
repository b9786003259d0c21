using UnityEngine;

public class RestartLevelButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DownRestartLevel()
    {
        // Does nothing when no Levels object is in the scene.
        Levels levels = FindObjectOfType<Levels>();
        if (levels != null)
        {
            levels.RestartLevel();
        }
    }
}
