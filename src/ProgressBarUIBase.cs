/*
 * Horizontal progress bar that sets the Progress rect's width to a fraction of this object's own
 * width, which is measured in Awake. The change is applied either at once or through an animated
 * coroutine. SetProgress stops any running animation first, so at most one runs and a new target
 * starts from the last fraction drawn. Subclasses hook into startup through the virtual start
 * method called from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProgressBarUIBase : MonoBehaviour
{
    public RectTransform Progress;

    public AnimationData Animation;

    /// <summary>
    /// Captured once in Awake, so later changes to the bar's size are not picked up.
    /// </summary>
    private float m_ProgressBarWidth;

    /// <summary>
    /// The last fraction applied, stored unclamped, which is the starting point for the next
    /// animation.
    /// </summary>
    private float m_ProcentNow;

    private IEnumerator m_UpdateProgressCoroutine;

    public float Width { get { return m_ProgressBarWidth; } }

    [System.Serializable]
    public class AnimationData
    {
        /// <summary>
        /// With UseVelocity, Velocity is the fraction covered per second; without it, every
        /// animation lasts Time seconds.
        /// </summary>
        public float Velocity;

        public float Time;

        public bool UseVelocity;
    }

    private void Awake()
    {
        RectTransform rt = GetComponent<RectTransform>();
        m_ProgressBarWidth = rt.rect.width;
    }

    // Start is called before the first frame update
    void Start()
    {
        start();
    }

    protected virtual void start()
    { 
    }

    public void SetProgress( float i_Procent, bool i_Animation)
    {
        // Stopping the old coroutine first keeps two animations from writing the width on the same
        // frames.
        if (m_UpdateProgressCoroutine != null )
        {
            StopCoroutine(m_UpdateProgressCoroutine);
            m_UpdateProgressCoroutine = null;
        }

        if (i_Animation)
        {
            m_UpdateProgressCoroutine = updateProgressCoroutine(i_Procent);
            StartCoroutine(m_UpdateProgressCoroutine);
        }
        else
        {
            updateProgress(i_Procent);
        }
    }

    private void updateProgress(float i_Procent)
    {
        m_ProcentNow = i_Procent;
        // Values at or above 1 draw the full width and values at or below 0 draw zero width; for
        // example, 0.25 on a 400-wide bar draws 100.
        if (i_Procent >= 1.0f)
        {
            Progress.sizeDelta = new Vector2(m_ProgressBarWidth, Progress.sizeDelta.y);
        }
        else if (i_Procent <= 0)
        {
            Progress.sizeDelta = new Vector2(0, Progress.sizeDelta.y);
        }
        else
        {
            Progress.sizeDelta = new Vector2(m_ProgressBarWidth * m_ProcentNow, Progress.sizeDelta.y);
        }
    }

    private IEnumerator updateProgressCoroutine( float i_Procent)
    {
        float oldProcent = m_ProcentNow;
        float time;
        if (Animation.UseVelocity)
        {
            // Duration comes from the distance; for example, going from 0.05 to 0.5 at velocity
            // 0.9 takes 0.5 seconds.
            time = Mathf.Abs(m_ProcentNow - i_Procent) / Animation.Velocity;
        }
        else
        {
            time = Animation.Time;
        }
        
        float timeNow = 0.0f;

        while (true)
        {
            // Time is added before the check, so the first step drawn is already one frame in, and
            // a duration of 0 goes straight to the target on the first frame.
            timeNow += Time.deltaTime;
            if (timeNow > time)
            {
                updateProgress(i_Procent);
                break;
            }

            // Interpolates from the fraction shown when the animation began, not from the fraction
            // drawn on the previous frame.
            updateProgress(Mathf.Lerp(oldProcent, i_Procent, timeNow / time));
            yield return null;
        }

        // Clearing the handle tells SetProgress that no animation is running.
        m_UpdateProgressCoroutine = null;
    }
}
