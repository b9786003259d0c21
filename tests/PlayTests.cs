/*
 * The tests load level 0 through Load, or another level through LoadLevel, and play taps, touches,
 * waits and button presses. They check ball spawning and lives, star scoring and the saved
 * progress, the fail delay and its cancelling by a win, and moving between levels. Screen
 * coordinates assume the 1080×1920 screen set by the base class, so x 540 marks the centre.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void TapDropsABallBetweenTheZoneMarkers()
    {
        Load();

        Play("tap 810 1000");

        Transform ball = NewestBall().transform;
        // The tap lies 270 px right of the centre, and the camera shows 2 × orthographicSize world
        // units over 1920 px, so x is 270 × 2 × size / 1920.
        Assert.Equal(270 * 2 * Camera.main.orthographicSize / 1920, ball.position.x, 3);
        Assert.InRange(ball.position.y, 2.99f, 4f);
        Assert.Equal(1, Levels.s_BallSpawnedCount);
        // Dropping a ball removes the Life3 icon and the HelpUI.
        Assert.Null(Find("Life3"));
        Assert.Null(Find("HelpUI"));
        Play("wait 1");
        Assert.Equal(-2, Find("CatIcon").transform.position.x, 3);
        Assert.Equal(30, Find<RectTransform>("Progress").sizeDelta.x, 3);
    }

    [Fact]
    public void BallDropsAtTheTapPointAndNotWithoutLives()
    {
        Load();
        BallInstantiator ballInstantiator = Find<BallInstantiator>("BallInstantiator");
        // A y of 960 + 480 lies a quarter of the screen height above the centre, which comes to
        // half the orthographic size in world units.
        Input.mousePosition = new Vector3(540, 960 + 1920 / 4, 0);

        ballInstantiator.CreateBallInMouse();
        Assert.Equal(Camera.main.orthographicSize / 2, NewestBall().transform.position.y, 3);
        // One direct drop and three taps leave only three balls with no lives left, so the last
        // tap drops nothing.
        Play("tap 540 1000", "tap 540 1000", "tap 540 1000");

        Assert.Equal(3, Object.FindObjectsOfType<Ball>().Length);
        Assert.Equal(0, BallInstantiator.s_BallLives);
    }

    [Fact]
    public void SpawnSettingFollowsTheSpawnOrderAndRepeatsTheLast()
    {
        LoadLevel(1);

        Play("tap 540 1000");
        // The first ball gets mass 2, the second gets the Bouncy material with mass 1, and the
        // third repeats the second's setting.
        Assert.Equal(2, NewestBall().GetComponent<Rigidbody2D>().mass);
        Play("tap 540 1000");
        Assert.Equal("Bouncy", NewestBall().GetComponent<Rigidbody2D>().sharedMaterial.name);
        Assert.Equal(1, NewestBall().GetComponent<Rigidbody2D>().mass);
        Play("tap 540 1000");
        Assert.Equal("Bouncy", NewestBall().GetComponent<Rigidbody2D>().sharedMaterial.name);
    }

    [Fact]
    public void CollectingAllStarsWinsTheLevel()
    {
        Load();

        Play("tap 540 1500", "touch Star1", "tap 300 1500", "touch Star2");

        Assert.NotNull(Find("Win"));
        Assert.NotNull(Find("TryAgain"));
        // A win with two balls saves 2 stars for level 0 and opens level 1; the TryAgain button
        // still shows.
        Assert.Equal(2, Levels.GetLevelStars(0));
        Assert.Equal(1, Levels.GetLastLevelOpenedId());
        Assert.NotNull(Find("StarPickupParticle(Clone)"));
        Assert.Contains("starPickup", Output);
        Assert.Contains("LevelManager : OnLevel_Complete, 1", Output);
        Play("wait 1.5");
        // Two balls pick marker 2, whose stars fly to the win screen's slots at scale 1 / 0.5.
        Transform flown = Find("Marker2").transform.GetChild(0).GetChild(2);
        Assert.Equal(Find<CanvasGameWin>("Win").Stars[2].transform.position.x, flown.position.x, 3);
        Assert.Equal(2, flown.localScale.x, 3);
    }

    [Fact]
    public void StarsRateBallsAroundCountBallsFor3Stars()
    {
        LoadLevel(2);
        Levels levels = Find<Levels>("Levels");

        // In level 2, 2 balls earn 3 stars, 3 balls earn 2 and 4 balls earn 1.
        Assert.Equal(3, levels.GetStarCount(2));
        Assert.Equal(2, levels.GetStarCount(3));
        Assert.Equal(1, levels.GetStarCount(4));
    }

    [Fact]
    public void SavedStarsAndOpenedLevelOnlyRise()
    {
        Levels.SetLastLevelOpenedId(2);
        LoadLevel(0);

        Play("tap 540 1500", "touch Star1", "touch Star2");
        // A one-ball win saves 3 stars, and TryAgain is not shown.
        Assert.Equal(3, Levels.GetLevelStars(0));
        Assert.Null(Find("TryAgain"));
        Play("press Restart", "tap 540 1500", "touch Star1", "tap 540 1500", "touch Star2");

        Assert.NotNull(Find("Win"));
        // The later two-ball win leaves the saved 3 stars in place, and the opened level stays at
        // 2 rather than dropping to 1.
        Assert.Equal(3, Levels.GetLevelStars(0));
        Assert.Equal(2, Levels.GetLastLevelOpenedId());
    }

    [Fact]
    public void LevelFailsAfterLevelsDelayWhenTheLivesAreGone()
    {
        Load();

        Play("tap 540 1000", "tap 540 1000", "tap 540 1000", "wait 1.9");
        // With all lives spent, the fail screen is still absent at 1.9 s and shows by 2.1 s.
        Assert.Null(Find("Failed"));
        Play("wait 0.2");

        Assert.NotNull(Find("Failed"));
        // Level 0's fail is reported as 1.
        Assert.Contains("[analytics] Level_Fail: 1", Output);
    }

    [Fact]
    public void LevelsOwnFailDelayComesFirst()
    {
        LoadLevel(1);

        // Level 1 has a shorter fail delay of its own, so it fails by 1.1 s.
        Play("tap 540 1000", "tap 540 1000", "tap 540 1000", "wait 1.1");

        Assert.NotNull(Find("Failed"));
    }

    [Fact]
    public void WinInsideTheFailDelayCancelsTheFail()
    {
        Load();

        // Picking both stars inside the delay and then waiting 3 s, well past the 2 s, leaves the
        // win screen and no fail log.
        Play("tap 540 1000", "tap 540 1000", "tap 540 1000", "touch Star1", "touch Star2", "wait 3");

        Assert.NotNull(Find("Win"));
        Assert.Null(Find("Failed"));
        Assert.DoesNotContain("Level_Fail", Output);
    }

    [Fact]
    public void NextRestartAndTryAgainMoveBetweenLevels()
    {
        Load();
        Play("tap 540 1500", "touch Star1", "touch Star2", "press Next");

        Assert.Null(Find("Win"));
        // Next goes to level 1, which is labelled "2", and switches the ground and background to
        // Theme02.
        Assert.Equal("2", Find<TMPro.TextMeshProUGUI>("LevelNumber").text);
        Assert.True(Find<ThemeBase>("Ground").Theme02.activeSelf);
        Assert.True(Find<ThemeBase>("Background").Theme02.activeSelf);
        Assert.False(Find<ThemeBase>("Background").Theme01.activeSelf);
        Play("tap 540 1000", "press Restart");
        // A Restart after a drop is logged as a fail of 2 for level 1; it resets the spawn count
        // and brings back Life3.
        Assert.Contains("[analytics] Level_Fail: 2", Output);
        Assert.Equal(0, Levels.s_BallSpawnedCount);
        Assert.NotNull(Find("Life3"));
        Play("tap 540 1000", "tap 540 1000", "tap 540 1000", "wait 1.1", "press FailedTryAgain");
        // TryAgainLevel reports the same level as 1, and the retry brings back its Star.
        Assert.Contains("[analytics] TryAgainLevel: 1", Output);
        Assert.Null(Find("Failed"));
        Assert.NotNull(Find("Star"));
    }

    [Fact]
    public void NextDoesNothingOnTheLastLevel()
    {
        LoadLevel(2);

        Play("tap 540 1000", "touch Star", "press Next");

        // On the last level Next changes nothing, and the win screen stays.
        Assert.Equal(2, Levels.s_CurrentLevel);
        Assert.NotNull(Find("Win"));
    }

    [Fact]
    public void CatIconGoesBackToItsPoseAtALevelStart()
    {
        Load();
        Transform cat = Find("CatIcon").transform;

        Play("tap 540 1000", "wait 1", "press Restart");

        // After the icon moves during play, a Restart puts it back at x -3 with scale 1.
        Assert.Equal(-3, cat.position.x, 3);
        Assert.Equal(1, cat.localScale.x);
    }
}
