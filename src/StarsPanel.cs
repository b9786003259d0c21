/*
 * In-level star panel. On each level init it sets each marker to the star count Levels gives for
 * 1, 2 or 3 balls, returns the cat icon to its recorded start and empties the progress bar without
 * animation. On each ball spawn it slides the cat to the marker matching the spawned-ball count
 * and animates the bar. Subscriptions last from Awake to OnDestroy.
 */
using UnityEngine;
using DG.Tweening;

public class StarsPanel : MonoBehaviour
{
    public Transform CatIcon;

    public float MoveDuration;

    public ProgressBarUIBase ProgressBarUI;

    public StarLevelProgress StarLevelProgress01;
    public StarLevelProgress StarLevelProgress02;
    public StarLevelProgress StarLevelProgress03;

    public Levels Levels;

    private Vector3 m_CatPositionOrigin;

    /// <summary>
    /// Stays true until the first ball spawn, when the cat's starting position is recorded, and
    /// level init restores the cat only after that has happened.
    /// </summary>
    private bool m_SaveCatPosition; 

    private void Awake()
    {
        m_SaveCatPosition = true;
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
        // Kills any running move so that it cannot overwrite the reset position.
        CatIcon.DOKill();
        StarLevelProgress01.ShowStar(Levels.GetStarCount( 1));
        StarLevelProgress02.ShowStar(Levels.GetStarCount(2));
        StarLevelProgress03.ShowStar(Levels.GetStarCount(3));
        if (!m_SaveCatPosition)
        {
            CatIcon.position = m_CatPositionOrigin;
        }
        // No animation here, so the bar is empty as soon as the level starts.
        ProgressBarUI.SetProgress(0, false);
    }

    private void ballSpwanedCallback( GameObject i_Ball)
    {
        if (m_SaveCatPosition)
        {
            m_SaveCatPosition = false;
            // Recorded before any move starts, so the saved position is the cat's resting spot.
            m_CatPositionOrigin = CatIcon.position;
        }


        CatIcon.DOKill();
        float moveToX = StarLevelProgress03.transform.position.x;
        // One ball selects the first marker and 5 percent, two select the second marker and 50
        // percent, and any other count selects the third marker and full.
        switch (Levels.s_BallSpawnedCount)
        {
            case 1:

                moveToX = StarLevelProgress01.transform.position.x;
                ProgressBarUI.SetProgress(0.05f, true);
                break;
            case 2:
                moveToX = StarLevelProgress02.transform.position.x;
                ProgressBarUI.SetProgress(0.5f, true);
                break;
            default:
                ProgressBarUI.SetProgress(1.0f, true);
                break;
        }
        // Moves only along x to the chosen marker over MoveDuration; the DOKill above drops any
        // earlier move.
        CatIcon.DOMoveX(moveToX, MoveDuration);
    }
}
