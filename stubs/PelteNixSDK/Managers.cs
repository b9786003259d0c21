// Stand-in for the maker's SDK managers (namespace PelteNixSDK), which can't be had: the SDK's
// servers, ads network and the device's notifications are not rebuilt. Each base prints what it
// would send; the game manager runs the SDK's life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PelteNixSDK
{
    /// <summary>
    /// Once the scene has started: every init attacher gets OnInit_AppLaunch, then every one
    /// OnInit_Init, in execution order; then the HUD's core loop starts and the game starts.
    /// </summary>
    public class GameManagerBase : LifeCycleAttacher
    {
        private void Start()
        {
            LifeCycleAttacher[] attachers = FindObjectsOfType<LifeCycleAttacher>().OrderBy(x => x.ExecutionOrder).ToArray();
            foreach (IInitializationEvents events in attachers.OfType<IInitializationEvents>())
            {
                events.OnInit_AppLaunch();
            }
            foreach (IInitializationEvents events in attachers.OfType<IInitializationEvents>())
            {
                events.OnInit_Init();
            }
            FindObjectOfType<HUDManagerBase>()?.OnCoreLoop_Start();
            FindObjectOfType<LevelManagerBase>()?.OnGame_Start();
        }
    }

    /// <summary>
    /// Stands in for the server the events would go to: it prints them.
    /// </summary>
    public class AnalyticsManagerBase : LifeCycleAttacher
    {
        public void LogEvent(string i_EventName, object i_Value)
        {
            Console.WriteLine("[analytics] {0}: {1}", i_EventName, i_Value);
        }
    }

    public class LevelManagerBase : LifeCycleAttacher
    {
        public virtual void OnGame_Start()
        {
            report("Game_Start", null);
        }

        public virtual void OnLevel_Start(LevelData i_LevelData)
        {
            report("Level_Start", i_LevelData.Name);
        }

        public virtual void OnLevel_Complete(LevelData i_LevelData)
        {
            report("Level_Complete", i_LevelData.Name);
        }

        public virtual void OnLevel_Fail(LevelData i_LevelData)
        {
            report("Level_Fail", i_LevelData.Name);
        }

        private void report(string i_EventName, object i_Value)
        {
            FindObjectOfType<AnalyticsManagerBase>()?.LogEvent(i_EventName, i_Value);
        }
    }

    /// <summary>
    /// Reads the HUD's references from the static slot that HUDRefs fills during init.
    /// </summary>
    public class HUDManagerBase : LifeCycleAttacher
    {
        public static HUDRefs HUDRefs;

        public virtual void OnCoreLoop_Start()
        {
            Console.WriteLine("[sdk] {0}: core loop started, HUD under {1}", name, HUDRefs.HUDParent.name);
        }
    }

    /// <summary>
    /// Stands in for the ads network: a reward video counts as watched at once, and the reward
    /// callback gets the stand-in's network name.
    /// </summary>
    public class AdsMediationManagerBase : LifeCycleAttacher
    {
        private const string k_NetworkName = "StandInNetwork";

        public void ShowRewardVideo(Action<string> i_OnReward)
        {
            Console.WriteLine("[ads] reward video watched on {0}", k_NetworkName);
            i_OnReward(k_NetworkName);
        }
    }

    /// <summary>
    /// Stands in for the device's notifications: it keeps the scheduled reminders and prints
    /// each.
    /// </summary>
    public class NotificationsManagerBase : LifeCycleAttacher, IInitializationEvents
    {
        public readonly List<(int Minutes, string Title, string Text)> Scheduled = new List<(int Minutes, string Title, string Text)>();

        public virtual void OnInit_AppLaunch()
        {
        }

        public virtual void OnInit_Init()
        {
        }

        protected void Init()
        {
        }

        protected void CancelAll()
        {
            Scheduled.Clear();
        }

        protected void Schedule(int i_Minutes, string i_Title, string i_Text, Color i_Color)
        {
            Scheduled.Add((i_Minutes, i_Title, i_Text));
            Console.WriteLine("[notifications] in {0} minutes: {1}", i_Minutes, i_Text);
        }
    }

    public class InputManagerBase : LifeCycleAttacher
    {
    }

    public class MenuManagerBase : LifeCycleAttacher
    {
    }

    public class PoolManagerBase : LifeCycleAttacher
    {
    }

    /// <summary>
    /// Billing's base: empty, as nothing calls it.
    /// </summary>
    public class iAPManagerBase : LifeCycleAttacher
    {
    }
}
