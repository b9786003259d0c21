/*
 * Caches the parent Level in the editor through OnValidate and again at Awake, and resets the
 * shared static Counter on each Star's Start.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    private Level m_Level;

    private void OnValidate()
    {
        if (m_Level == null)
        {
            m_Level = GetComponentInParent<Level>();
        }
    }

    private void Awake()
    {
        OnValidate();
    }

    private void Start()
    {
        Counter = 0;
    }

    public static int Counter = 0;
}
