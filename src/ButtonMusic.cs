/*
 * Music mute toggle: Down flips the audio manager's music mute flag and redraws the icon from the
 * new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMusic : ButtonAudioBase
{

    public void Down()
    {
        MKSingletonMB<MKAudioManager>.Instance.IsMusicMute = !MKSingletonMB<MKAudioManager>.Instance.IsMusicMute;
        updateState(MKSingletonMB<MKAudioManager>.Instance.IsMusicMute);
    }

    /// <summary>
    /// Ignores the passed flag and reads the live music mute state, so the base Start and OnEnable
    /// calls, which pass false, still show the real state.
    /// </summary>
    protected override void updateState(bool i_IsMute)
    {
        base.updateState(MKSingletonMB<MKAudioManager>.Instance.IsMusicMute);
    }
}
