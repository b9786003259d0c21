/*
 * Each test sets up saved progress or the session counter through the Levels statics and
 * PlayerPrefs before it loads. It then presses menu buttons by name and checks the game state, the
 * objects shown, the analytics and ads lines in Output and the stored prefs. Together the tests
 * cover the level select, hint, skip and rate-us flows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LevelSelectLaysOutTheLevelsAndPlaysAnOpenOne()
    {
        // Level 1 is the last one opened and level 0 has two stars; with the current level at 2,
        // the list scrolls to that level's row.
        Levels.SetLastLevelOpenedId(1);
        Levels.SetLevelStars(0, 2);
        Levels.s_CurrentLevel = 2;
        Load();
        Play("show");

        RectTransform content = Find<RectTransform>("Content");
        // Two rows of 300 between indents of 150, scrolled down one row to level 3's row.
        Assert.Equal(600, content.sizeDelta.y);
        Assert.Equal(300, content.anchoredPosition.y);
        Assert.Equal(0.75f, Find<RectTransform>("1").anchorMin.x);
        Assert.Equal(-150, Find<RectTransform>("2").anchoredPosition.y);
        // Buttons are named by a zero-based id but labelled one-based, so button "2" reads "3".
        Assert.Equal("3", Find("2").GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
        Image[] stars = Find("StarArea").GetComponentsInChildren<Image>();
        // Level 0's two stars show as two full sprites and one gray sprite out of three.
        Assert.Equal(new[] { "star", "star", "starGray" }, System.Array.ConvertAll(stars, x => x.sprite.name));
        Assert.NotNull(Find("Lock"));
        // Level id 2 lies past the last opened id 1, so its button carries a Lock and does not
        // respond.
        Assert.False(Find<Button>("2").interactable);

        Play("press 1");
        Assert.Equal(GameState.State.GAME, GameState.StateNow);
        Assert.NotNull(Find("Laser"));
        Play("press Menu");
        Assert.Equal(GameState.State.LEVEL_SELECT, GameState.StateNow);
        Assert.NotNull(Find("Content"));
    }

    [Fact]
    public void HintShowsTheHelpNowAndOnLaterPlays()
    {
        LoadLevel(2);
        Assert.Null(Find("Help"));

        Play("press Hint");
        Assert.Contains("[analytics] HintLevel: 2", Output);
        Assert.Contains("[ads] reward video watched", Output);
        Assert.NotNull(Find("Help"));
        // With s_ShowHint cleared, the Help still returns after Restart, so showing it on later
        // plays does not rest on that static.
        Levels.s_ShowHint = false;
        Play("press Restart");

        Assert.NotNull(Find("Help"));
    }

    [Fact]
    public void SkipUnlocksTheNextLevelAndGoesToTheLevelSelect()
    {
        Load();

        Play("press Skip");

        // The skip is logged with the zero-based id 0, and it opens level 1, whose button becomes
        // pressable.
        Assert.Contains("[analytics] SkipLevel: 0", Output);
        Assert.Equal(1, Levels.GetLastLevelOpenedId());
        Assert.Equal(GameState.State.LEVEL_SELECT, GameState.StateNow);
        Assert.True(Find<Button>("1").interactable);
    }

    [Fact]
    public void RateUsTakesTheNextLevelsPlaceAndANoGoesOn()
    {
        // With one level already won this session, the next win counts, so Next shows the rate-us
        // screen in place of the next level, and Hint and Skip are hidden.
        SetStatic(typeof(Levels), "s_SessionLevelsCompleted", 1);
        Load();

        Play("tap 540 1500", "touch Star1", "touch Star2", "press Next");
        Assert.NotNull(Find("Yes"));
        Assert.Null(Find("Hint"));
        Assert.Null(Find("Skip"));
        Play("press No");

        // Answering No stores nothing in k_DidRateUs and goes on to level 1, which has the Laser.
        Assert.Contains("[analytics] RateUs: False", Output);
        Assert.Equal(0, PlayerPrefs.GetInt(ConstantsGame.k_DidRateUs, 0));
        Assert.Null(Find("Yes"));
        Assert.NotNull(Find("Laser"));
        Assert.NotNull(Find("Hint"));
    }

    [Fact]
    public void RateUsYesIsKeptAndEndsAtTheLevelSelectAfterTheLastLevel()
    {
        SetStatic(typeof(Levels), "s_SessionLevelsCompleted", 1);
        LoadLevel(1);

        Play("tap 540 1000", "touch Star", "press Next", "press Yes");

        // Yes stores k_RATEDYES, marks the session as rated and goes to the level select.
        Assert.Equal(ConstantsGame.k_RATEDYES, PlayerPrefs.GetInt(ConstantsGame.k_DidRateUs, 0));
        Assert.True(Levels.s_DidRateThisSession);
        Assert.Equal(GameState.State.LEVEL_SELECT, GameState.StateNow);
    }

    [Fact]
    public void RateUsWaitsForEveryCounterthWinAndNotAfterAnAnswer()
    {
        Load();
        Levels levels = Find<Levels>("Levels");

        Play("tap 540 1500", "touch Star1", "touch Star2");
        // The counter starts at 0 from the base reset, so the first win is not a rate-us win,
        // while the second one is.
        Assert.False(levels.IsShowRateUsLevel);
        Play("press Next", "tap 540 1000", "touch Star");
        Assert.True(levels.IsShowRateUsLevel);
        // Either a rating already given this session or a stored Yes blocks rate-us, even on a
        // qualifying win.
        Levels.s_DidRateThisSession = true;
        Assert.False(levels.IsShowRateUsLevel);
        Levels.s_DidRateThisSession = false;
        PlayerPrefs.SetInt(ConstantsGame.k_DidRateUs, ConstantsGame.k_RATEDYES);
        Assert.False(levels.IsShowRateUsLevel);
    }
}
