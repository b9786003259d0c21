/*
 * Level manager that runs each base game and level callback first and then logs, through
 * Debug.LogErrorFormat, the object name, the event name and, for level events, the level's Name.
 */
using UnityEngine;

public class LevelManager : PelteNixSDK.LevelManagerBase
{
    public override void OnGame_Start()
    {
        base.OnGame_Start();
        Debug.LogErrorFormat("{0} : {1}", name, "OnGame_Start");
    }

    public override void OnLevel_Start(LevelData i_LevelData)
    {
        base.OnLevel_Start(i_LevelData);
        // Reads i_LevelData.Name, so a null LevelData throws here after the base call has already
        // run.
        Debug.LogErrorFormat("{0} : {1}, {2}", name, "OnLevel_Start", i_LevelData.Name);
    }

    public override void OnLevel_Complete(LevelData i_LevelData)
    {
        base.OnLevel_Complete(i_LevelData);
        Debug.LogErrorFormat("{0} : {1}, {2}", name, "OnLevel_Complete", i_LevelData.Name);
    }
}
