/*
 * Paired 2D trigger that moves any collider tagged Player or Star to NextTeleport's position. It
 * points the object's speed along that teleport's up direction, scaled by TeleportVelocityKof. The
 * object's instance id is added to the destination's IgnoreIds, so the trigger it enters on
 * arrival is skipped once and the id removed, instead of sending it back.
 */
using System.Collections.Generic;
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public Teleport NextTeleport;
    public float TeleportVelocityKof;
    [HideInInspector]
    public List<int> IgnoreIds;

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Returning right after Remove stops the enumeration from continuing over the changed
        // list.
        foreach (int ignoreId in IgnoreIds)
        {
            if (ignoreId == collision.gameObject.GetInstanceID())
            {
                IgnoreIds.Remove(ignoreId);
                return;
            }
        }

        // A teleport without a destination only clears ignored ids and otherwise does nothing.
        if (NextTeleport == null)
        {
            return;
        }

        if (collision.CompareTag("Player") || collision.CompareTag("Star"))
        {
            NextTeleport.IgnoreIds.Add(collision.gameObject.GetInstanceID());
            collision.gameObject.transform.position = NextTeleport.transform.position;
            Rigidbody2D rigidbody = collision.gameObject.GetComponent<Rigidbody2D>();
            if (rigidbody != null)
            {
                // Keeps the speed but not the direction; for example, speed 5 with a factor of 1.2
                // leaves at 6 along the destination's rotated up axis.
                rigidbody.velocity = NextTeleport.transform.rotation * Vector3.up * rigidbody.velocity.magnitude * TeleportVelocityKof;
            }
        }
    }

    /// <summary>
    /// Draws the pair only in edit mode while the teleport is selected.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        if (!Application.isPlaying)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(transform.position, 0.1f);
            if (NextTeleport != null)
            {
                Gizmos.DrawWireSphere(NextTeleport.transform.position, 0.1f);
            }
        }
    }
}
