using PelteNixSDK;
using UnityEngine;

/// <summary>
/// The game's one door to the SDK: level events go to the level manager, logs to analytics and
/// reward videos to the ads mediation.
/// </summary>
public class Mediator : MKSingletonMB<Mediator>
{
    public void LevelStart(LevelData i_LevelData)
    {
        FindObjectOfType<LevelManagerBase>().OnLevel_Start(i_LevelData);
    }

    public void OnLevel_Complete(LevelData i_LevelData)
    {
        FindObjectOfType<LevelManagerBase>().OnLevel_Complete(i_LevelData);
    }

    public void OnLevel_Fail(LevelData i_LevelData)
    {
        FindObjectOfType<LevelManagerBase>().OnLevel_Fail(i_LevelData);
    }

    public void LogHintLevel(int i_Level)
    {
        logEvent("HintLevel", i_Level);
    }

    public void LogSkipLevel(int i_Level)
    {
        logEvent("SkipLevel", i_Level);
    }

    public void LogTryAgainLevel(int i_Level)
    {
        logEvent("TryAgainLevel", i_Level);
    }

    public void RateUs(bool i_IsRateUs)
    {
        logEvent("RateUs", i_IsRateUs);
    }

    public void ShowRewardVideo(System.Action<string> i_OnReward)
    {
        FindObjectOfType<AdsMediationManagerBase>().ShowRewardVideo(i_OnReward);
    }

    private void logEvent(string i_EventName, object i_Value)
    {
        FindObjectOfType<AnalyticsManagerBase>().LogEvent(i_EventName, i_Value);
    }
}
