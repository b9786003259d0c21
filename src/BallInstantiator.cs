/*
 * Spawns a ball at the pointer for each tap, and each spawn uses up one life marker from Lives. A
 * spawn is refused when no marker is active. The current level's BallSpawnSettings can override
 * each new ball's mass and physics material, chosen by how many balls have spawned. Levels raises
 * LevelInitListeners, which turns every marker back on. When the last marker is spent,
 * BallLivesOverListeners fires, and Levels uses it to start its delayed level-failed timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class BallInstantiator : MonoBehaviour
{    
    public delegate void BallLivesOverListener();

    /// <summary>
    /// Starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public static event BallLivesOverListener BallLivesOverListeners = () => {};

    /// <summary>
    /// Static, so it holds one shared count. After each spawn it is set to the index of the marker
    /// just consumed.
    /// </summary>
    public static int s_BallLives = 0;

    public GameObject BallPrefab;

    public List<GameObject> Lives = new List<GameObject>();

    public Levels Levels;

    [Serializable]
    public class UpZoneData
    {
        public RectTransform UpZone;
        public RectTransform UpZoneDown;
    }
    public UpZoneData UpZone;

    private void Start()
    {
        s_BallLives = Lives.Count;
        Levels.LevelInitListeners += levelInitCallback;
    }
    private void OnDestroy()
    {
        Levels.LevelInitListeners -= levelInitCallback;
    }
    public void CreateBallInMouse()
    {
        createBall(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    public void OnMouseClick()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Only the height is randomised, between UpZoneDown and UpZone, while x still follows the
        // pointer.
        pos.y = UnityEngine.Random.Range(UpZone.UpZoneDown.position.y, UpZone.UpZone.position.y);

        createBall(pos);
    }

    private void createBall(Vector3 pos)
    {
        // Finds the highest-index active marker. It stays -1 when every marker is off, and then no
        // ball is created.
        int lastLive = -1;
        for (int i = 0; i < Lives.Count; i++)
        {
            if (Lives[i].activeSelf)
            {
                lastLive = i;
            }
        }
        if (lastLive >= 0)
        {
            pos.z = 0;
            GameObject ball = GameObject.Instantiate(BallPrefab, pos, Quaternion.identity, Levels.CurrentLevel.transform);
            if (Levels.CurrentLevel.LevelSettings != null)
            {
                Rigidbody2D rb = ball.GetComponent<Rigidbody2D>();
                if (Levels.CurrentLevel.LevelSettings.BallSpawnSettings.Count > 0)
                {
                    // Picks the setting for this ball by spawn order, clamped to the last entry.
                    // With 3 settings, the fifth ball (s_BallSpawnedCount 4) uses index 2.
                    Level.BallSpawnSetting ballSpawnSetting = Levels.CurrentLevel.LevelSettings.BallSpawnSettings[Levels.s_BallSpawnedCount < Levels.CurrentLevel.LevelSettings.BallSpawnSettings.Count ? Levels.s_BallSpawnedCount : Levels.CurrentLevel.LevelSettings.BallSpawnSettings.Count - 1];
                    // Level defaults Mass to -99, so a non-positive value keeps the prefab's own
                    // mass.
                    if (ballSpawnSetting.Mass > 0)
                    {
                        rb.mass = ballSpawnSetting.Mass;
                    }
                    if (ballSpawnSetting.PhysicsMaterial2D != null)
                    {
                        rb.sharedMaterial = ballSpawnSetting.PhysicsMaterial2D;
                    }
                }
            }
            Lives[lastLive].gameObject.SetActive(false);
            Levels.s_BallSpawnedCount++;
            Ball.BallSpawn(ball);
            // Markers are consumed from the end, so the consumed index equals the markers still
            // active. With 3 markers, the first spawn turns off index 2 and leaves 2.
            s_BallLives = lastLive;

            // Fires when the final ball is spawned, not when it leaves play.
            if (s_BallLives == 0)
            {
                BallLivesOverListeners();
            }
        }
    }

    private void levelInitCallback(int i_CurrentLevel)
    {
        s_BallLives = Lives.Count;
        Lives.ForEach(x => { x.SetActive(true); });
    }
}
