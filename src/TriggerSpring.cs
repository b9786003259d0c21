/*
 * Spring pad that sets any dynamic Rigidbody2D entering it to a velocity along the pad's up axis,
 * replacing its previous velocity, and plays a press-down-and-back tween.
 */
using UnityEngine;
using DG.Tweening;

public class TriggerSpring : MonoBehaviour
{
    public float velocity;

    private bool m_IsAnimated;

    void OnTriggerEnter2D(Collider2D collision)
    {
        
        Rigidbody2D rigidbody = collision.gameObject.GetComponent<Rigidbody2D>();
        if (rigidbody != null && rigidbody.bodyType == RigidbodyType2D.Dynamic)
        {
            // m_IsAnimated keeps tweens from overlapping, while the velocity is still applied on
            // every entry.
            if (!m_IsAnimated)
            {
                m_IsAnimated = true;

                Sequence sq = DOTween.Sequence();
                sq.Append(transform.DOLocalMoveY(-0.25f * Mathf.Sign(transform.localScale.y), 0.15f).SetRelative());
                // The return target is the local y read when the sequence is built, before the dip
                // plays, so the pad ends where it started.
                sq.Append(transform.DOLocalMoveY(transform.localPosition.y, 0.15f));
                sq.AppendCallback(animationOverCallback);

            }
            // Overwrites both speed and direction; for example, velocity 10 launches at 10 along
            // the pad's rotated up axis, whatever the body had before.
            rigidbody.velocity = transform.rotation * Vector3.up * velocity;
        }
    }

    private void animationOverCallback()
    {
        m_IsAnimated = false;
    }
}
