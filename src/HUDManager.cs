/*
 * HUD manager whose core-loop start override only calls the base implementation.
 */
using PelteNixSDK;
using UnityEngine;

public class HUDManager : HUDManagerBase
{
    public override void OnCoreLoop_Start()
    {
        base.OnCoreLoop_Start();


    }

}
