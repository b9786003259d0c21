using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene, fresh PlayerPrefs and reset game statics, and reads what
/// the game prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter m_Console = Console.Out;
    private readonly StringWriter m_Output = new StringWriter();

    protected GameTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        Screen.width = 1080;
        Screen.height = 1920;
        GameState.StateNow = GameState.State.EMPTY;
        Levels.s_CurrentLevel = -1;
        Levels.s_ShowHint = false;
        Levels.s_DidRateThisSession = false;
        Levels.s_BallSpawnedCount = 0;
        SetStatic(typeof(Levels), "s_SessionLevelsCompleted", 0);
        SetStatic(typeof(Levels), "s_GravityDefault", Vector2.zero);
        StarCollider.Counter = 0;
        Star.Counter = 0;
        BallInstantiator.s_BallLives = 0;
        Console.SetOut(m_Output);
    }

    public void Dispose()
    {
        Console.SetOut(m_Console);
    }

    protected string Output { get { return m_Output.ToString(); } }

    protected static void SetStatic(Type i_Type, string i_Name, object i_Value)
    {
        i_Type.GetField(i_Name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, i_Value);
    }

    /// <summary>
    /// Loads the start's scene and runs its first frame, as the start does.
    /// </summary>
    protected static void Load()
    {
        SceneBuilder.Load();
        Host.RunFrame(Commands.k_FrameTime);
    }

    /// <summary>
    /// Opens a level directly, as a press in the level select would.
    /// </summary>
    protected static void LoadLevel(int i_Level)
    {
        Levels.SetLastLevelOpenedId(i_Level);
        Levels.s_CurrentLevel = i_Level;
        GameState.StateNow = GameState.State.GAME;
        Load();
    }

    protected static void Play(params string[] i_Commands)
    {
        foreach (string command in i_Commands)
        {
            Commands.Run(command);
        }
    }

    protected static GameObject Find(string i_Name)
    {
        return GameObject.Find(i_Name);
    }

    protected static T Find<T>(string i_Name)
    {
        return GameObject.Find(i_Name).GetComponent<T>();
    }

    protected static GameObject NewestBall()
    {
        Ball[] balls = UnityEngine.Object.FindObjectsOfType<Ball>();
        return balls[balls.Length - 1].gameObject;
    }
}
