/*
 * Handles the rate-us choice. It records the answer, notifies Mediator, and asks Levels to leave
 * the rate-us level.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class EndLevel : MonoBehaviour
{
    public void EndLevelRateUs(bool i_IsRateUs)
    {
        // Set for either answer, so IsShowRateUsLevel stays false for the rest of the session even
        // after a no. Only a yes is stored in PlayerPrefs.
        Levels.s_DidRateThisSession = true;
        if (i_IsRateUs)
        {
            PlayerPrefs.SetInt(ConstantsGame.k_DidRateUs, ConstantsGame.k_RATEDYES);
        }
        Mediator.Instance.RateUs(i_IsRateUs);
        FindObjectOfType<Levels>().HideRateUsLevel();
    }
}
