/*
 * Lifecycle component with execution order -400 that, during OnInit_Init, registers itself as the
 * static HUDManager.HUDRefs so that HUDParent can be reached from there.
 */
using UnityEngine;

public class HUDRefs : PelteNixSDK.LifeCycleAttacher, PelteNixSDK.IInitializationEvents
{
    public Transform HUDParent;


    protected override int GetExecutionOrder()
    {
        return -400;
    }

    public virtual void OnInit_AppLaunch()
    {
    }

    public virtual void OnInit_Init()
    {
        HUDManager.HUDRefs = this;
    }
}
