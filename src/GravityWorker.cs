/*
 * From Start, holds the 2D rigidbody still with zero gravity; if EnableOnCollision is set, any
 * collision switches its gravity to GravityScale.
 */
using UnityEngine;

public class GravityWorker : MonoBehaviour
{
    public float GravityScale = 1;
    public bool EnableOnCollision;

    private Rigidbody2D m_Rigidbody2D;

    private void Start()
    {
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        m_Rigidbody2D.gravityScale = 0;
        m_Rigidbody2D.velocity = Vector2.zero;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (EnableOnCollision)
        {
            m_Rigidbody2D.gravityScale = GravityScale;
        }
    }
}
