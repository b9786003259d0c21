/*
 * Blinks the finger on a timer, starting from TrackTap and flipping TrackTap and Tap each time the
 * countdown expires. The phases alternate between Step01 and Step02, with an optional first wait
 * of Delay.
 */
using UnityEngine;

public class HelpStepTime : HelpStepBase
{
    public float Step01;
    public float Step02;
    public float Delay = -99;

    private bool m_Step01;
    private float m_TimeNow;

    protected override void start()
    {
        base.start();

        // Only a positive Delay is used. With the default, Step01 1 and Step02 0.5 hold the start
        // state for 1 s, flip, hold for 0.5 s, then flip again.
        if (Delay > 0)
        {
            m_TimeNow = Delay;
            m_Step01 = false;
        }
        else
        {
            m_TimeNow = Step01;
            m_Step01 = true;
        }

        HelpFinger.Tap = TrackTap;
    }

    protected override void update()
    {
        base.update();

        m_TimeNow -= Time.deltaTime;
        if (m_TimeNow < 0)
        {
            TrackTap = !TrackTap;
            HelpFinger.Tap = TrackTap;
            m_Step01 = !m_Step01;
            if (m_Step01)
            {
                m_TimeNow = Step01;
            }
            else
            {
                m_TimeNow = Step02;
            }
        }
    }
}
