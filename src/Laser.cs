/*
 * Cycles a LaserRay on and off. On enable the ray snaps to the IsEnabled state, then two
 * coroutines hand control back and forth, holding the ray on for TimeEnabled seconds and off for
 * TimeDisable seconds with animated transitions.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Laser : MonoBehaviour
{
    [OnValueChanged("IsEnabledCallback")]
    public bool IsEnabled;
    public float TimeEnabled;
    public float TimeDisable;

    public LaserRay Ray;

    private void OnEnable()
    {
        if (IsEnabled)
        {
            Ray.SetWork(true, true);
            StartCoroutine(SetDisable());
        }
        else
        {
            Ray.SetWork(false, true);
            StartCoroutine(SetEnable());
        }
    }

    private IEnumerator SetEnable()
    {
        yield return new WaitForSeconds(TimeDisable);

        IsEnabled = true;
        Ray.SetWork(true, false);

        StartCoroutine(SetDisable());
    }

    private IEnumerator SetDisable()
    {
        yield return new WaitForSeconds(TimeEnabled);

        IsEnabled = false;
        Ray.SetWork(false, false);

        StartCoroutine(SetEnable());
    }

    /// <summary>
    /// Runs when IsEnabled is edited in the inspector; it snaps the ray to the new state and leaves
    /// the running cycle alone.
    /// </summary>
    private void IsEnabledCallback()
    {
        Debug.Log("IsEnabledCallback");
        if (IsEnabled) Ray.SetWork(true, true);
        else Ray.SetWork(false, true);
    }
}
