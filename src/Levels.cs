/*
 * Runs the level lifecycle. Init clones the selected entry of LevelsList into a single live
 * buffer, may swap in the rate-us level, and raises LevelInitListeners. Completion scores stars
 * from the balls spawned, keeps the best score and unlock progress in PlayerPrefs, and shows the
 * win canvas. When BallInstantiator reports no lives left, a coroutine waits a delay and then
 * fails the level unless it was completed first. GamePlayState lets only one outcome per attempt
 * through, and static fields keep the current index and counters across instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Levels : MonoBehaviour
{
    public delegate void LevelCompletedListener(int i_CurrentLevel, Level i_Level);

    /// <summary>
    /// Each event starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public static event LevelCompletedListener LevelCompletedListeners = (int a, Level b) =>
    {};

    public delegate void LevelFailedListener(int i_CurrentLevel, Level i_Level);

    public static event LevelFailedListener LevelFailedListeners = (int a, Level b) =>
    {};

    public delegate void LevelInitListener(int i_CurrentLevel);

    public static event LevelInitListener LevelInitListeners = (int a) =>
    {};

    [Serializable]
    public class CanvasesData
    {
        public GameObject LevelWin;
        public GameObject LevelFailed;
    }

    [Serializable]
    public class RateUsData
    {
        [Header("RateUs")]
        public GameObject RateUsLevel;

        [Tooltip("On every how many levels should show the rate us level")]
        public int ShowRateUsCounter = 20;

        public List<GameObject> HideGOs;
    }
    public RateUsData RateUs;

    [Header("Levels")]
    
    public bool IsAutoSelectEnabled = false;

    public static bool s_DidRateThisSession = false;

    public static bool s_ShowHint = false;

    public bool IsShowRateUsLevel {
        get {
            // With a counter of 20, the level shows after the 20th and 40th levels completed in
            // the session, or on a level flagged IsRateUsLevel. It shows only if the player never
            // stored a yes and has not answered this session.
            return s_SessionLevelsCompleted > 0 && (s_SessionLevelsCompleted % RateUs.ShowRateUsCounter == 0 || this.CurrentLevel.IsRateUsLevel) && PlayerPrefs.GetInt(ConstantsGame.k_DidRateUs, ConstantsGame.k_NOTRATED) == ConstantsGame.k_NOTRATED && !s_DidRateThisSession;
        }
    }

    [ListDrawerSettings(OnBeginListElementGUI = "BeginGUI", OnEndListElementGUI = "EndGUI", ShowPaging = true, NumberOfItemsPerPage=25)]
    public List<Level> LevelsList = new List<Level>();

    public Level CurrentLevel;

    private GameObject m_LevelBuffer;

    public TextMeshProUGUI LevelNumberText;

    public CanvasesData Canvases;

    public float TimeToLevelFiled;


    [PropertyOrder(-1)]
    [Button]
    public void UnlockAllLevels()
    {
        // Progress is stored as the highest opened index, so storing the list count opens every
        // level.
        Levels.SetLastLevelOpenedId(this.LevelsList.Count);
    }

    [PropertyOrder(-1)]
    [Button]
    public void ClearPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

    [PropertyOrder(-1)]
    [Button]
    public void ShowAllHelp()
    {
        // Passing true includes inactive help objects.
        HelpLevel[] helpLevels = this.gameObject.GetComponentsInChildren<HelpLevel>(true);
        
        foreach (var help in helpLevels)
        {
            help.gameObject.SetActive(true);
        }
    }

    [PropertyOrder(-1)]
    [Button]
    public void HideAllHelp()
    {
        HelpLevel[] helpLevels = this.gameObject.GetComponentsInChildren<HelpLevel>(true);
        
        foreach (var help in helpLevels)
        {
            help.gameObject.SetActive(false);
        }
    }

    private void Awake()
    {
    }

    private void Start()
    {
        BallInstantiator.BallLivesOverListeners += BallLivesOverCallback;
    }

    private IEnumerator m_SetLevelFailedCoroutine = null;
    
    [ReadOnly, ShowInInspector]
    private static int s_SessionLevelsCompleted = 0;

    private void OnDestroy()
    {
        BallInstantiator.BallLivesOverListeners -= BallLivesOverCallback;
    }


    /// <summary>
    /// Deactivates the object and then each descendant, depth-first.
    /// </summary>
    private void SetAllChildInActive(Transform i_Transform)
    {
        i_Transform.gameObject.SetActive(false);
        for (int i = 0; i < i_Transform.childCount; i++)
        {
            SetAllChildInActive(i_Transform.GetChild(i));
        }
    }

    private void setLevelName()
    {
        if (this.LevelNumberText != null)
        {
            this.LevelNumberText.text = this.CurrentLevel.name;
        }
    }

    public int GetStarCount()
    {
        return GetStarCount(s_BallSpawnedCount);
    }
    
    /// <summary>
    /// With CountBallsFor3Stars 2, 1 or 2 balls give 3 stars, 3 balls give 2, and 4 or more give 1.
    /// </summary>
    public int GetStarCount(int i_BallSpawned)
    {
        int currentScore = 1;

        if (i_BallSpawned - this.CurrentLevel.CountBallsFor3Stars <= 0)
        {
            currentScore = 3;
        }
        else if (i_BallSpawned - this.CurrentLevel.CountBallsFor3Stars == 1)
        {
            currentScore = 2;
        }
        return currentScore;
    }

    public void LevelComplete()
    {
        // Whichever of complete or fail comes first wins, and later calls are ignored until Init
        // starts a new attempt.
        if (!m_GameState.GameOver)
        {
            // Cancels a pending fail timer, so a win during the delay is not followed by a fail.
            clearLevelFailedCoroutine();

            m_GameState.GameOver = true;
            m_GameState.GameWin = true;

            int currentScore = this.GetStarCount();

            // Only a better score overwrites the stored best.
            if (currentScore > GetLevelStars(s_CurrentLevel))
            {
                SetLevelStars(s_CurrentLevel, currentScore);
            }
            s_ShowHint = false;

            // SetLastLevelOpenedId only raises the value, so replaying an early level never locks
            // later ones.
            SetLastLevelOpenedId(s_CurrentLevel + 1);

            Canvases.LevelWin.SetActive(true);
            
            // This count feeds IsShowRateUsLevel on the next Init.
            s_SessionLevelsCompleted++;
            Levels.LevelCompletedListeners(s_CurrentLevel, this.CurrentLevel);
            
            Mediator.Instance.OnLevel_Complete(this.CurrentLevel.LevelData);
        }
    }

    public void LevelFailed()
    {
        if (!m_GameState.GameOver)
        {
            clearLevelFailedCoroutine();
            
            m_GameState.GameOver = true;
            m_GameState.GameWin = false;
            
            Levels.LevelFailedListeners(s_CurrentLevel, this.CurrentLevel);
            
            Canvases.LevelFailed.SetActive(true);
            Mediator.Instance.OnLevel_Fail(this.CurrentLevel.LevelData);
        }
    }

    public void NextLevel()
    {
        clearLevelFailedCoroutine();
        int currentLevel = s_CurrentLevel;

        // On the last index nothing happens.
        if (currentLevel + 1 < this.LevelsList.Count)
        {
            s_CurrentLevel = currentLevel + 1;

            this.Init();
        }
    }

    public void TryAgainLevel()
    {
        Mediator.Instance.LogTryAgainLevel(s_CurrentLevel);
        this.RestartLevel();
    }

    public void RestartLevel()
    {
        // A restart reports an attempt still in play as a fail. A won or failed attempt is
        // already reported.
        if (!m_GameState.GameOver)
        {
            Mediator.Instance.OnLevel_Fail(this.CurrentLevel.LevelData);
        }
        this.Init();
    }

    public void Init()
    {
        clearLevelFailedCoroutine();
        // LevelComplete, LevelFailed and BallLivesOverCallback read m_GameState, so Init must run
        // before them.
        m_GameState = new GamePlayState();
        m_GameState.GameOver = false;
        
        // The first Init records the project's gravity, and later ones restore it, undoing changes
        // made during a level. A squared length under 0.1 counts as not yet recorded.
        if (s_GravityDefault.SqrMagnitude() < 0.1f)
        {
            s_GravityDefault = Physics2D.gravity;
        }
        else
        {
            Physics2D.gravity = s_GravityDefault;
        }

        // Reset per attempt so star scoring and spawn settings start from the first ball.
        s_BallSpawnedCount = 0;

        this.LevelsList.ForEach(x => { x.gameObject.SetActive(false); });

        // -1 means no index has been chosen yet, so the level assigned in the inspector is used
        // and its index recorded.
        if (s_CurrentLevel != -1)
        {
            CurrentLevel = LevelsList[s_CurrentLevel];
        }
        else
        {
            s_CurrentLevel = this.LevelsList.IndexOf(CurrentLevel);
            CurrentLevel = LevelsList[s_CurrentLevel];
        }

        // Only one cloned level is alive at a time.
        if (this.m_LevelBuffer != null)
        {
            Destroy(this.m_LevelBuffer);
        }
        // Outside play mode no clone is made, and the list entry itself is activated below.
        if (Application.isPlaying)
        {
            // The rate-us level replaces the shown level but s_CurrentLevel keeps its value, so
            // after rating the same index loads.
            if (IsShowRateUsLevel && !this.CurrentLevel.IsRateUsLevel)
            {
                CurrentLevel = RateUs.RateUsLevel.GetComponent<Level>();
            }

            // List entries stay inactive as templates. The clone is placed beside Levels with the
            // entry's pose, and the name is copied so setLevelName and LevelData see the entry's
            // name, not Unity's clone suffix.
            m_LevelBuffer = Instantiate(this.CurrentLevel.gameObject, this.CurrentLevel.transform.position, this.CurrentLevel.transform.rotation, this.transform.parent);
            m_LevelBuffer.name = this.CurrentLevel.name;

            this.CurrentLevel = m_LevelBuffer.GetComponent<Level>();

            HelpLevel helpLevel = this.CurrentLevel.GetComponentInChildren<HelpLevel>(true);
            if (helpLevel != null)
            {
                // The hint shows if the session flag, the level's flag or the stored per-level
                // flag is set.
                helpLevel.gameObject.SetActive(s_ShowHint || this.CurrentLevel.IsHelpLevel || IsShowHelp(s_CurrentLevel));
            }
        }

        // These objects are hidden while the rate-us level is shown.
        foreach (var go in RateUs.HideGOs)
        {
            go.SetActive(!(this.IsShowRateUsLevel || this.CurrentLevel.IsRateUsLevel));
        }

        // The rate-us path skips the theme and the level name label.
        if (this.IsShowRateUsLevel || this.CurrentLevel.IsRateUsLevel)
        {
            ShowRateUsLevel();
        }
        else
        {
            this.CurrentLevel.gameObject.SetActive(true);
            this.CurrentLevel.ThemeChanged();
            this.setLevelName();

            Mediator.Instance.LevelStart(this.CurrentLevel.LevelData);
        }

        // Raised on both paths, and BallInstantiator refills its lives on it.
        Levels.LevelInitListeners(s_CurrentLevel);
    }

    public void ShowRateUsLevel() 
    {
        this.CurrentLevel.gameObject.SetActive(true);
        Mediator.Instance.LevelStart(this.CurrentLevel.LevelData);
    }

    public void HideRateUsLevel()
    {
        GameState gameState = FindObjectOfType<GameState>();
        // After rating on the last index the player goes to level select. Otherwise the game state
        // reloads, and its Init reloads the same index.
        if (s_CurrentLevel == LevelsList.Count - 1)
        {
            gameState.ShowLevelSelect();
        }
        else
        {
            gameState.ShowGame();
        }
    }

    class GamePlayState {
        public bool GameOver;
        public bool GameWin;
    }

    static Vector2 s_GravityDefault = Vector2.zero;
    
    [OdinSerialize]
    public static int s_CurrentLevel = -1;
    
    public static int s_BallSpawnedCount = 0;

    private IEnumerator setLevelFailedCoroutine()
    {
        // Uses the level's own delay when positive, otherwise this component's. A level left at
        // -99 uses the default.
        yield return new WaitForSeconds(CurrentLevel.LevelSettings.TimeToLevelFiled > 0 ? CurrentLevel.LevelSettings.TimeToLevelFiled : this.TimeToLevelFiled);

        // Cleared before LevelFailed runs, so its call to clearLevelFailedCoroutine does not stop
        // this running coroutine.
        this.m_SetLevelFailedCoroutine = null;
        this.LevelFailed();
    }
    
    private void clearLevelFailedCoroutine()
    {
        if (this.m_SetLevelFailedCoroutine != null)
        {
            this.StopCoroutine(this.m_SetLevelFailedCoroutine);
            this.m_SetLevelFailedCoroutine = null;
        }
    }

    private GamePlayState m_GameState;

    private void BallLivesOverCallback()
    {
        // Starts a timer instead of failing at once, which gives the last ball time to finish the
        // level. A repeat call restarts the timer.
        if (!m_GameState.GameOver)
        {
            Debug.Log("BallLivesOverCallback");
            
            this.clearLevelFailedCoroutine();
            
            m_SetLevelFailedCoroutine = this.setLevelFailedCoroutine();
            this.StartCoroutine(m_SetLevelFailedCoroutine);
        }
    }

    const string k_PlayerPrefLastLevelOpenedId = nameof(Levels) + ".k_PlayerPrefLastLevelOpenedId";
    public static int GetLastLevelOpenedId()
    {
        return PlayerPrefs.GetInt(k_PlayerPrefLastLevelOpenedId, 0);
    }
    public static void SetLastLevelOpenedId(int i_Value)
    {
        // Only a higher value is written.
        if (i_Value > Levels.GetLastLevelOpenedId())
        {
            PlayerPrefs.SetInt(k_PlayerPrefLastLevelOpenedId, i_Value);
        }
    }

    const string k_PlayerPrefLevelStars = nameof(Levels) + ".k_PlayerPrefLevelStarsLevel";
    public static int GetLevelStars(int i_LevelId)
    {
        // Each level's key is the shared prefix followed by its index.
        return PlayerPrefs.GetInt(k_PlayerPrefLevelStars + i_LevelId, 0);
    }
    public static void SetLevelStars(int i_LevelId, int i_StarsCount)
    {
        PlayerPrefs.SetInt(k_PlayerPrefLevelStars + i_LevelId, i_StarsCount);
    }

    const string k_PlayerPrefShowHelp = nameof(Levels) + ".k_PlayerPrefShowHelp";
    public static bool IsShowHelp(int i_LevelId)
    {
        // Help shows only when the stored value is exactly 1.
        return PlayerPrefs.GetInt(k_PlayerPrefShowHelp + i_LevelId, 0) == 1;
    }
    public static void SetLevelShowHelp(int i_LevelId)
    {
        PlayerPrefs.SetInt(k_PlayerPrefShowHelp + i_LevelId, 1);
    }
}
