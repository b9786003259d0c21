using UnityEngine;

/// <summary>
/// Instance is the scene's T.
/// </summary>
public class MKSingletonMB<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            // Unity's == counts a destroyed T as null, so it is looked up again.
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<T>();
            }
            return s_Instance;
        }
    }
}
