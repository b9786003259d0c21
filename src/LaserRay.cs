/*
 * Switches a laser hazard on or off. The collider follows the state, and the Y scale either snaps
 * to 1 or 0 or tweens there over 0.2 s; once on, the beam pulses between 1 and 0.8 indefinitely.
 */
using UnityEngine;
using DG.Tweening;

public class LaserRay : ObstacleBase
{
    public Collider2D Collider2D;

    public void SetWork(bool i_Value, bool i_Force)
    {
        // Kills any running scale or pulse tween first, so an old tween cannot overwrite the new
        // state.
        transform.DOKill();

        if (i_Value)
        {
            Collider2D.enabled = true;
            if (i_Force)
            {
                transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
                scale1Callback();
            }
            else
            {
                transform.DOScaleY(1, 0.2f).OnComplete(scale1Callback);
            }
        }
        else
        {
            Collider2D.enabled = false;
            if (i_Force)
            {
                transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
            }
            else
            {
                transform.DOScaleY(0, 0.2f);
            }
        }
    }

    private void scale1Callback()
    {
        transform.DOScaleY(0.8f, 0.2f).SetLoops(-1, LoopType.Yoyo);
    }
}
