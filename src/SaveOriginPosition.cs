/*
 * Restores this object's transform on each level init. The first ball spawn records the position,
 * plus the local scale when SaveScale is set. Every LevelInit after that kills the object's tweens
 * and puts those values back; before the first spawn, LevelInit does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class SaveOriginPosition : MonoBehaviour
{
    public bool SaveScale;
    private Vector3 m_PositionOrigin;
    private Vector3 m_ScaleOrigin;
    private bool m_SavePosition;

    private void Awake()
    {
        m_SavePosition = true;

        Levels.LevelInitListeners += levelInitCallback;
        Ball.BallSpawnListeners += ballSpwanedCallback;
    }

    private void OnDestroy()
    {
        Levels.LevelInitListeners -= levelInitCallback;
        Ball.BallSpawnListeners -= ballSpwanedCallback;
    }

    private void Start()
    {

    }

    private void levelInitCallback(int i_CurrentLevel)
    {
        if (!m_SavePosition)
        {
            // Tweens are killed first so that a running one cannot move the object off the
            // restored values.
            transform.DOKill();

            transform.position = m_PositionOrigin;
            if (SaveScale)
            {
                transform.localScale = m_ScaleOrigin;
            }
        }
    }

    private void ballSpwanedCallback(GameObject i_Ball)
    {
        if (m_SavePosition)
        {
            m_SavePosition = false;

            m_PositionOrigin = transform.position;
            if (SaveScale)
            {
                m_ScaleOrigin = transform.localScale;
            }
        }
    }
}
