/*
 * One-shot 2D trigger: the first Player to enter plays a sound, hides the listed objects,
 * optionally sets the global 2D gravity and sinks the trigger. m_IsTriggered is never reset, so
 * later entries do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Trigger : MonoBehaviour
{
    public List<GameObject> GameObjectsToHide;

    public GravitySetData GravitySet;

    private bool m_IsTriggered;


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && !m_IsTriggered)
        {
            MKSingletonMB<MKAudioManager>.Instance.PlaySound("ballHitTrigger");
            m_IsTriggered = true;

            GameObjectsToHide.ForEach( x => x.SetActive(false));

            if (GravitySet.IsWork)
            {
                // Physics2D.gravity is global, so this changes gravity for every body in the
                // scene.
                Physics2D.gravity = GravitySet.Gravity;
            }
            // Moves by 0.5 along local y, downward for a positive y scale and upward for a
            // negative one, relative to the current position.
            transform.DOLocalMoveY(-0.5f * Mathf.Sign(transform.localScale.y), 0.25f).SetRelative();
        }

    }

    [System.Serializable]
    public class GravitySetData
    {
        public Vector2 Gravity;

        public bool IsWork;
    }
}
