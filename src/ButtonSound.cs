/*
 * Sound mute toggle: Down flips the audio manager's sound mute flag and redraws the icon from the
 * new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : ButtonAudioBase
{

    public void Down()
    {
        MKSingletonMB<MKAudioManager>.Instance.IsSoundMute = !MKSingletonMB<MKAudioManager>.Instance.IsSoundMute;
        updateState(MKSingletonMB<MKAudioManager>.Instance.IsSoundMute);
    }

    /// <summary>
    /// Ignores the passed flag and reads the live sound mute state, so the base Start and OnEnable
    /// calls, which pass false, still show the real state.
    /// </summary>
    protected override void updateState(bool i_IsMute)
    {
        base.updateState(MKSingletonMB<MKAudioManager>.Instance.IsSoundMute);
    }
}
