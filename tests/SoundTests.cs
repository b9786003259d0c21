/*
 * Mute choices made with the Music and Sound buttons are expected to hold both in play and across
 * a reload. Sounds are checked through the lines the audio manager prints to Output, and one test
 * repeats a star pickup to see both sounds that share a tag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void SoundButtonsMuteAndAreKeptAcrossLaunches()
    {
        Load();

        Play("press Music", "press Sound", "tap 540 1500", "touch Star1");
        // Muting swaps the button sprite, sets the width to 80 and mutes the manager's second
        // AudioSource.
        Assert.Equal("musicOff", Find<Image>("Music").sprite.name);
        Assert.Equal(80, Find<RectTransform>("Music").sizeDelta.x);
        Assert.True(MKSingletonMB<MKAudioManager>.Instance.GetComponentsInChildren<AudioSource>()[1].mute);
        Assert.DoesNotContain("starPickup", Output);
        // Host.Clear and Load rebuild the scene while PlayerPrefs keep the mute settings, as a
        // relaunch would; the base class clears the prefs only when a test starts.
        Host.Clear();
        Load();

        Assert.True(MKSingletonMB<MKAudioManager>.Instance.IsMusicMute);
        Assert.Equal("soundOff", Find<Image>("Sound").sprite.name);
        Assert.Contains("Game (loop) at volume 0.50, muted", Output);
    }

    [Fact]
    public void PickupsPlayAtRandomByTagAndSpikesByNameButNotMuted()
    {
        Load();

        // Both sounds of the tag come up in 20 pickups, but for a chance of 1 in 2^19.
        for (int i = 0; i < 20; i++)
        {
            Play("tap 540 1500", "touch Star1", "press Restart");
        }
        Assert.Contains("starPickupA at volume 0.80", Output);
        Assert.Contains("starPickupB at volume 0.80", Output);
        // Sound is muted between the two spike touches, so only the first CatSpike01 line is
        // printed.
        Play("tap 540 1500", "touch Star1", "touch Star2", "press Next", "tap 540 1000", "touch SpikeTrigger", "press Sound", "tap 540 1000", "touch SpikeSolid");

        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "CatSpike01 at volume 0.80"));
    }
}
