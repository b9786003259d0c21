/*
 * Runs a sequence of tutorial help steps for a level. On enable, each step object is parked aside
 * and, unless ShowFingersAlways is set, deactivated; the first step is then shown after its delay.
 * A ball spawn while the current step is visible shrinks that step away and advances the index.
 * Star pickups count the current step's StarPickupCountToShow down, and at zero that step is shown
 * after its DelayToShow. Completing or failing the level hides the whole helper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class HelpLevel : MonoBehaviour
{
    [Serializable]
    public class HelpStep
    {
        public GameObject GameObject;
        public float DelayToShow = 0;
        /// <summary>
        /// Decremented in place during play, so this value works as a live counter rather than a
        /// fixed setting.
        /// </summary>
        public int StarPickupCountToShow = 0;

        [HideInInspector]
        public Vector3 OriginalPosition;
    }

    public List<HelpStep> HelpSteps;
    public bool ShowFingersAlways;
    /// <summary>
    /// Any value at or past HelpSteps.Count, such as the 9999 set by hide, makes every callback
    /// ignore further events.
    /// </summary>
    private int m_HelpIndex;
    private IEnumerator m_ShowNextHelpStepCoroutine;

    private void Start()
    {

    }

    private void OnEnable()
    {
        foreach (var item in HelpSteps)
        {
            if (item.GameObject != null)
            {
                // The authored position is saved first so that showHelpStep and OnDisable can put
                // the object back.
                item.OriginalPosition = item.GameObject.transform.position;

                // Parks the object far off to one side, so with ShowFingersAlways it stays active
                // but away until its turn.
                item.GameObject.transform.position = new Vector3(999,0,0);
                if (!ShowFingersAlways)
                {
                    item.GameObject.SetActive(false);
                }
            }
        }

        m_HelpIndex = 0;
        if (m_HelpIndex < HelpSteps.Count)
        {
            m_ShowNextHelpStepCoroutine = showNextHelpStepCoroutine(HelpSteps[m_HelpIndex].DelayToShow);
            StartCoroutine(m_ShowNextHelpStepCoroutine);
        }

        Ball.BallSpawnListeners += ballSpwanedCallback;
        StarCollider.StarPickupListeners += starPickupCallback;

        Levels.LevelCompletedListeners += levelCompletedCallback;
        Levels.LevelFailedListeners += levelFailedCallback;
    }

    private void OnDisable()
    {
        foreach (var item in HelpSteps)
        {
            if (item.GameObject != null)
            {
                item.GameObject.transform.position = item.OriginalPosition;
            }
        }

        Ball.BallSpawnListeners -= ballSpwanedCallback;
        StarCollider.StarPickupListeners -= starPickupCallback;

        Levels.LevelCompletedListeners -= levelCompletedCallback;
        Levels.LevelFailedListeners -= levelFailedCallback;
    }

    private void showHelpStep()
    {
        if (m_HelpIndex < HelpSteps.Count)
        {
            if (HelpSteps[m_HelpIndex].GameObject != null)
            {
                HelpSteps[m_HelpIndex].GameObject.transform.position = HelpSteps[m_HelpIndex].OriginalPosition;
                // Activating an inactive object lets components such as a TweenBase with
                // IsOnEnable start themselves; an object that is already active has its child
                // TweenBase restarted directly.
                if (HelpSteps[m_HelpIndex].GameObject.activeSelf == true)
                {
                    var tweenBase = HelpSteps[m_HelpIndex].GameObject.GetComponentInChildren<TweenBase>();
                    if (tweenBase != null)
                    {
                        tweenBase.StartTween();
                    }
                }
                else
                {
                    HelpSteps[m_HelpIndex].GameObject.SetActive(true);
                }
            }
        }
    }

    private IEnumerator showNextHelpStepCoroutine(float i_Delay)
    {
        if (i_Delay > 0.01f)
        {
            yield return new WaitForSeconds(i_Delay);
        }
        showHelpStep();

        m_ShowNextHelpStepCoroutine = null;
    }

    private void hide()
    {
        // Moving the index past every list makes all callbacks inert before deactivation
        // unsubscribes them.
        m_HelpIndex = 9999;
        gameObject.SetActive(false);
    }

    private void ballSpwanedCallback(GameObject i_Ball)
    {
        if (m_HelpIndex < HelpSteps.Count)
        {
            if (HelpSteps[m_HelpIndex].GameObject != null)
            {
                if (HelpSteps[m_HelpIndex].GameObject.activeSelf == true)
                {
                    var hideGO = HelpSteps[m_HelpIndex].GameObject;
                    // Captured in a local so the completion deactivates this step's object, not
                    // whatever step the index points to 0.3 seconds later.
                    hideGO.transform.DOScale(0, 0.3f).OnComplete(() => { deactivate(hideGO); });

                    m_HelpIndex++;
                    if (m_HelpIndex < HelpSteps.Count)
                    {
                        // Incrementing and then calling starPickupCallback, which decrements,
                        // leaves the count unchanged but reuses its zero check. A next step with
                        // count 0 is shown after its delay, while a step with count 2 keeps
                        // waiting for two pickups.
                        HelpSteps[m_HelpIndex].StarPickupCountToShow++;
                        starPickupCallback(null, null);
                    }
                }
            }
        }
    }

    private void starPickupCallback(GameObject i_Star, GameObject i_Ball)
    {
        if (m_HelpIndex < HelpSteps.Count)
        {
            HelpSteps[m_HelpIndex].StarPickupCountToShow--;
            // Only the exact step onto zero triggers a show.
            if (HelpSteps[m_HelpIndex].StarPickupCountToShow == 0)
            {
                // Stops any pending show so that two coroutines never show steps.
                if (m_ShowNextHelpStepCoroutine != null)
                {
                    StopCoroutine(m_ShowNextHelpStepCoroutine);
                }
                m_ShowNextHelpStepCoroutine = showNextHelpStepCoroutine(HelpSteps[m_HelpIndex].DelayToShow);
                StartCoroutine(m_ShowNextHelpStepCoroutine);
            }
        }
    }

    private void levelCompletedCallback(int i_CurrentLevel, Level i_Level)
    {
        hide();
    }

    private void levelFailedCallback(int i_CurrentLevel, Level i_Level)
    {
        hide();
    }

    private void deactivate(GameObject value)
    {
        Debug.Log(value);
        // Null-checked because the object may be destroyed before the 0.3 second scale tween
        // finishes.
        if (value != null) value.SetActive(false);
    }
}
