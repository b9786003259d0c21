/*
 * The first test plays level 0 and follows its help fingers through the taps and star pickups; the
 * other two build bare GameObjects, call the components directly and use Host.RunFrame as the game
 * loop.
 */
using UnityEngine;
using Xunit;

public class HelpTests : GameTest
{
    [Fact]
    public void FingersFollowDelaysPickupsAndSpawnsAndHideAtTheWin()
    {
        Load();
        // No finger shows right after loading; Finger1 shows by 0.9 s at full scale, and its Tap
        // flag flips within the next 0.5 s.
        Assert.Null(Find("Finger1"));

        Play("wait 0.9");
        Transform finger1 = Find("Finger1").transform;
        Assert.Equal(1, finger1.localScale.x, 3);
        bool tap = finger1.GetComponent<HelpFinger>().Tap;
        Play("wait 0.5");
        Assert.NotEqual(tap, finger1.GetComponent<HelpFinger>().Tap);

        // A tap hides Finger1, and Finger2 waits until Star1 is picked before it shows with full
        // alpha.
        Play("tap 540 1500", "wait 0.4");
        Assert.Null(Find("Finger1"));
        Assert.Null(Find("Finger2"));
        Play("touch Star1", "wait 0.4");
        Assert.Equal(1, Find<SpriteRenderer>("Finger2").color.a, 3);
        Assert.True(Find<HelpFinger>("Finger2").Tap);
        // Star2's tween takes it out of Finger2's area.
        Play("wait 0.5");
        Assert.False(Find<HelpFinger>("Finger2").Tap);
        Play("tap 540 1500", "wait 0.1");
        Assert.InRange(Find("Finger3").transform.localPosition.y, -3f, -2f);

        Play("touch Star2");
        Assert.Null(Find("Help"));
    }

    [Fact]
    public void RotationStepMapsTheAngleAroundZero()
    {
        GameObject track = new GameObject("Track");
        GameObject finger = new GameObject("Finger", typeof(Animator), typeof(HelpFinger));
        finger.GetComponent<HelpFinger>().Animator = finger.GetComponent<Animator>();
        HelpStepRotation step = finger.AddComponent<HelpStepRotation>();
        step.Track = track.transform;
        step.HelpFinger = finger.GetComponent<HelpFinger>();
        step.Rotation.Min = -45;
        step.Rotation.Max = 45;
        step.TrackTap = true;

        // A z angle of 350° maps to -10°, which lies inside -45 to 45, so Tap is set; 200° maps to
        // -160°, which lies outside, so Tap is cleared.
        track.transform.rotation = Quaternion.Euler(0, 0, 350);
        Host.RunFrame(0.1f);
        Assert.True(step.HelpFinger.Tap);
        track.transform.rotation = Quaternion.Euler(0, 0, 200);
        Host.RunFrame(0.1f);
        Assert.False(step.HelpFinger.Tap);
    }

    [Fact]
    public void ProgressBarClamps()
    {
        GameObject bar = new GameObject("Bar", typeof(RectTransform));
        bar.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 40);
        ProgressBarUIBase progressBar = bar.AddComponent<ProgressBarUIBase>();
        progressBar.Progress = new GameObject("Progress", typeof(RectTransform)).GetComponent<RectTransform>();

        // 1.5 clamps to 1, so the progress bar fills the full 600; -1 clamps to 0.
        progressBar.SetProgress(1.5f, false);
        Assert.Equal(600, progressBar.Progress.sizeDelta.x);
        progressBar.SetProgress(-1, false);
        Assert.Equal(0, progressBar.Progress.sizeDelta.x);
    }
}
