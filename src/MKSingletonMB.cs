using UnityEngine;

/// <summary>
/// Instance is the scene's T, or a new one on a new GameObject when the scene has none.
/// </summary>
public class MKSingletonMB<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<T>();
                if (s_Instance == null)
                {
                    s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return s_Instance;
        }
    }
}
