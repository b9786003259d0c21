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
        Assert.Equal("musicOff", Find<Image>("Music").sprite.name);
        Assert.Equal(80, Find<RectTransform>("Music").sizeDelta.x);
        Assert.True(MKSingletonMB<MKAudioManager>.Instance.GetComponentsInChildren<AudioSource>()[1].mute);
        Assert.DoesNotContain("starPickup", Output);
        Host.Clear();
        Load();

        Assert.True(MKSingletonMB<MKAudioManager>.Instance.IsMusicMute);
        Assert.Equal("soundOff", Find<Image>("Sound").sprite.name);
        Assert.Contains("Game (loop) at volume 0.50, muted", Output);
    }

    [Fact]
    public void SoundsPlayByNameOrAtRandomByTag()
    {
        Load();
        MKAudioManager audio = MKSingletonMB<MKAudioManager>.Instance;

        audio.PlaySound("endLevelStar");
        audio.PlaySound("nothing");
        for (int i = 0; i < 40; i++)
        {
            audio.PlaySound("starPickup01");
        }

        Assert.Contains("endLevelStar at volume 0.80", Output);
        Assert.DoesNotContain("nothing", Output);
        Assert.Contains("starPickupA at volume 0.80", Output);
        Assert.Contains("starPickupB at volume 0.80", Output);
    }
}
