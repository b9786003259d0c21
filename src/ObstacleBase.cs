/*
 * Base for hazards that knock out the player ball. Trigger or collision contact with an active
 * object tagged Player plays a sound, spawns a particle effect at its position and deactivates it.
 * Unity messages are forwarded to virtual hooks so subclasses can extend them.
 */
using UnityEngine;

public class ObstacleBase : MonoBehaviour
{
    protected ParticleSystem m_BallSpikeParticles;

    private void Start()
    {
        start();
    }

    protected virtual void start()
    {
        // Loaded from Resources during start, so a subclass that overrides start must call the
        // base to have the particles available on contact.
        if (m_BallSpikeParticles == null)
        {
            m_BallSpikeParticles = Resources.Load<GameObject>("Prefabs/BallSpikeParticle").GetComponent<ParticleSystem>();
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        onTriggerEnter2D(collision);
    }

    protected virtual void onTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && collision.gameObject.activeSelf)
        {
            MKSingletonMB<MKAudioManager>.Instance.PlaySound("CatSpike01");
            Instantiate(m_BallSpikeParticles, collision.gameObject.transform.position, Quaternion.identity);
            collision.gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        onCollisionEnter2D(collision);
    }

    protected virtual void onCollisionEnter2D(Collision2D collision)
    {
        // The tag is read from the collider that was hit, while the object that gets deactivated
        // is collision.gameObject.
        if (collision.collider.CompareTag("Player") && collision.gameObject.activeSelf)
        {
            MKSingletonMB<MKAudioManager>.Instance.PlaySound("CatSpike01");
            Instantiate(m_BallSpikeParticles, collision.gameObject.transform.position, Quaternion.identity);
            collision.gameObject.SetActive(false);
        }
    }

}
