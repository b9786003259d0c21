/*
 * Base for DOTween components. A subclass's StartTween calls the base to kill the previous tween,
 * stores a new Tweener in m_Tweener, then calls InitTweenFinish to apply the shared ease, delay,
 * completion callback, time-scale and looping options. A tween starts on Start when IsAwake is
 * set, on every enable when IsOnEnable is set, or when called, and it is killed on disable.
 */
using UnityEngine;
using DG.Tweening;

public class TweenBase : MonoBehaviour
{
    public DG.Tweening.Ease Ease = DG.Tweening.Ease.Linear;
    public float Duration;
    public bool IsAwake;
    public bool IsOnEnable;
    /// <summary>
    /// Only a positive value is applied, so the default of -99 means no delay.
    /// </summary>
    public float Delay = -99f;
    public bool IgnoreTimeScale;
    public bool IsSetLoops;

    protected DG.Tweening.Tweener m_Tweener;

    private void Start()
    {
        start();
    }

    private void OnEnable()
    {
        if (IsOnEnable)
        {
            StartTween();
        }
    }

    private void OnDisable()
    {
        if (m_Tweener != null)
        {
            m_Tweener.Kill();
            m_Tweener = null;
        }
    }

    protected virtual void start()
    {
        if (IsAwake)
        {
            StartTween();
        }
    }

    public virtual void StartTween(TweenCallback i_CompleteCallback = null)
    {
        if (m_Tweener != null)
        {
            m_Tweener.Kill();
            m_Tweener = null;
        }
    }

    protected void InitTweenFinish(TweenCallback i_CompleteCallback)
    {
        if (m_Tweener != null)
        {
            m_Tweener.SetEase(Ease);
            if (Delay > 0)
            {
                m_Tweener.SetDelay(Delay);
            }

            if (i_CompleteCallback != null)
            {
                m_Tweener.OnComplete(i_CompleteCallback);
            }

            if (IgnoreTimeScale)
            {
                m_Tweener.SetUpdate(true);
            }
            if (IsSetLoops)
            {
                // Loops back and forth forever, so an attached completion callback never fires.
                m_Tweener.SetLoops(-1, LoopType.Yoyo);
            }
        }
    }

}
