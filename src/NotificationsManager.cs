/*
 * On app launch, after the base launch step, it initializes notifications, cancels every scheduled
 * one and schedules four reminders that share one title and the color blue.
 */
using PelteNixSDK;
using UnityEngine;

public class NotificationsManager : NotificationsManagerBase
{
    public override void OnInit_AppLaunch()
    {
        base.OnInit_AppLaunch();


        base.Init();
        base.CancelAll();

        // The first arguments are 240, 720, 1440 and 2880; their unit is whatever the base
        // Schedule method uses. Cancelling first keeps repeated launches from stacking reminders.
        base.Schedule(240, "It Falls", "The kitty misses you, let's play.", Color.blue);
        base.Schedule(720, "It Falls", "The kitty loves cookies, let's help her.", Color.blue);
        base.Schedule(1440, "It Falls", "Where have you been? time to play with your beloved kitty.", Color.blue);
        base.Schedule(1440 * 2, "It Falls", "The kitty loves cookies, let's help her.", Color.blue);
    }
}
