/*
 * Describes one level: its theme, per-ball spawn settings, fail delay, rate-us and help flags, and
 * its 3-star ball threshold. Awake builds LevelData from the object's name and counts its active
 * StarCollider children. ThemeChanged pushes the theme to every active child ThemeBase and to a
 * scene object named Background.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// Odin calls ThemeChanged whenever Theme is edited in the inspector.
    /// </summary>
    [OnValueChanged("ThemeChanged", false)]
    public ThemeBase.TYPE Theme;

    [Serializable]
    public class LevelSetting
    {
        public System.Collections.Generic.List<BallSpawnSetting> BallSpawnSettings;
        /// <summary>
        /// The -99 sentinel makes Levels fall back to its own TimeToLevelFiled for any non-positive
        /// value.
        /// </summary>
        public float TimeToLevelFiled = -99;
    }
    [Serializable]
    public class BallSpawnSetting
    {
        public PhysicsMaterial2D PhysicsMaterial2D;
        public float Mass = -99;
    }
    public LevelSetting LevelSettings;

    [ReadOnly]
    public int StarsCount;

    [ShowInInspector, InfoBox("Will be set on Awake"), ReadOnly]
    public LevelData LevelData;

    public bool IsRateUsLevel;
    public bool IsHelpLevel;

    public int CountBallsFor3Stars = 1;
    
    private void Awake()
    {
        this.LevelData = new LevelData(this.name);
        // Passing false leaves inactive stars out of the count.
        this.StarsCount = this.GetComponentsInChildren<StarCollider>(false).Length;
    }

    public void LevelComplete()
    {
        FindObjectOfType<Levels>().LevelComplete();
    }

    public void ThemeChanged()
    {
        ThemeBase[] themes = this.GetComponentsInChildren<ThemeBase>(false);
        foreach (var theme in themes)
        {
            theme.ThemeChanged(Theme);
        }

        GameObject Background = GameObject.Find("Background");

        if (Background != null)
        {
            ThemeBase theme = Background.GetComponent<ThemeBase>();
            theme.ThemeChanged(Theme);
        }
    }
}
