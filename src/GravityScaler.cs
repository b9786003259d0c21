/*
 * Replaces the Rigidbody2D's built-in gravity with a force added on every physics step. It can be
 * turned on by the first collision.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class GravityScaler : MonoBehaviour
{
    public bool EnableOnCollision = false;
    public static float globalGravity = -9.81f;
    public bool IsGravityEnabled = true;

    public float gravityScaleY = 1f;
    public float gravityScaleX = 1f;

    Rigidbody2D m_rb;

    void OnEnable()
    {
        m_rb = GetComponent<Rigidbody2D>();
        // The built-in gravity is zeroed so it is not applied on top of the added force.
        m_rb.gravityScale = 0f;
    }

    void FixedUpdate()
    {
        if(IsGravityEnabled)
        {
            // Only the y part uses globalGravity, while x is a raw sideways force. The defaults
            // give (1, -9.81), which AddForce's default mode divides by the body's mass.
            Vector3 gravity = (globalGravity * gravityScaleY * Vector3.up) + (gravityScaleX * Vector3.right);
            m_rb.AddForce(gravity);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (this.EnableOnCollision)
        {
            IsGravityEnabled = true;
        }
    }
}
