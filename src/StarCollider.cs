/*
 * Collectible star that spins about Z while IsRotationEnabled is set. When a Player-tagged object
 * on the Ball layer enters its trigger, it raises StarPickupListeners, counts the pickup, plays a
 * sound, completes the parent Level once the count equals StarsCount, and deactivates itself.
 */
using UnityEngine;

public class StarCollider : MonoBehaviour
{
    public delegate void StarPickupListener(GameObject i_Star, GameObject i_Ball);
    /// <summary>
    /// Starts with an empty delegate, so raising the event needs no null check when nobody has
    /// subscribed.
    /// </summary>
    public static event StarPickupListener StarPickupListeners = delegate (GameObject a, GameObject b) { };

    private Level m_Level;
    public static int Counter = 0;
    public bool IsRotationEnabled = true;
    private int m_Speed = 100;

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
        // Every star resets the shared count on Start, so counting begins from zero for the
        // level's stars.
        Counter = 0;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer.Equals(LayerMask.NameToLayer("Ball")) && collision.CompareTag("Player"))
        {
            StarPickupListeners(gameObject, collision.gameObject);
            Counter++;
            MKSingletonMB<MKAudioManager>.Instance.PlaySound("starPickup01");
            if (Counter == m_Level.StarsCount)
            {
                m_Level.LevelComplete();
            }

            gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (IsRotationEnabled)
        {
            transform.Rotate(Vector3.forward * m_Speed *  Time.deltaTime, Space.World);
        }
    }
}
