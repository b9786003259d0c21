/*
 * Tests that startup opens the game or the level select depending on saved progress, starts music,
 * reminders and the HUD in a fixed order, fits the camera and background to the screen, and drives
 * inspector buttons through Play commands. Each test prepares any state such as progress or screen
 * size, calls Load, then checks scene objects found by name and the captured Output text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstLaunchOpensLevelOneAndPlaysTheMusic()
    {
        Load();

        Assert.Equal(GameState.State.GAME, GameState.StateNow);
        Assert.Equal(0, Levels.s_CurrentLevel);
        Assert.NotNull(Find("Star1"));
        Assert.Null(Find("Content"));
        Assert.Contains("Game (loop) at volume 0.50", Output);
    }

    [Fact]
    public void LaunchWithALevelUnlockedOpensTheLevelSelect()
    {
        // Storing a last-opened level id of 1 before Load makes startup choose the level select
        // instead of level one.
        Levels.SetLastLevelOpenedId(1);

        Load();

        Assert.Equal(GameState.State.LEVEL_SELECT, GameState.StateNow);
        Assert.NotNull(Find("Content"));
        Assert.Null(Find("Levels"));
        Assert.Contains("Game (loop)", Output);
    }

    [Fact]
    public void SdkStartsItsManagersInOrder()
    {
        Load();

        // Reminders are expected at 240, 720, 1440 and 2880 minutes, that is 4, 12, 24 and 48
        // hours.
        Assert.Equal(new[] { 240, 720, 1440, 2880 }, Find<NotificationsManager>("NotificationsManager").Scheduled.Select(x => x.Minutes));
        int reminders = Output.IndexOf("[notifications] in 2880");
        int coreLoop = Output.IndexOf("HUDManager: core loop started, HUD under HUD");
        int gameStart = Output.IndexOf("LevelManager : OnGame_Start");
        // IndexOf returns -1 for a missing line, so the first check fails unless the last reminder
        // was logged, and the order requires reminders before the HUD loop before the level start.
        Assert.True(reminders >= 0 && reminders < coreLoop && coreLoop < gameStart);
    }

    [Fact]
    public void ScreenIsFittedToThePortraitCamera()
    {
        Load();

        // Half-width 5 x 1080 / 1920 is below MinWidth 3.2, so the size grows to 3.2 x 1920 / 1080.
        Assert.Equal(5.689f, Camera.main.orthographicSize, 3);
        // The view is 6.4 x 11.38 units and the sprite 10.24 square: the height ratio covers it.
        Assert.Equal(1.111f, Find("Background").transform.localScale.x, 3);
        Assert.Same(Camera.main, Find<Canvas>("HUD").worldCamera);
    }

    [Fact]
    public void WideScreenKeepsTheCameraAndFillsByWidth()
    {
        // At 1920x1080 the half-width is 5 x 1920 / 1080, about 8.89, which is above MinWidth 3.2,
        // so the size stays 5. The view is then 17.778 units wide, and dividing by the 10.24
        // sprite gives the expected scale.
        Screen.width = 1920;
        Screen.height = 1080;

        Load();

        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(17.778f / 10.24f, Find("Background").transform.localScale.x, 3);
    }

    [Fact]
    public void DesignerButtonsAndThemeFromTheInspector()
    {
        Load();
        HelpLevel levelThreeHelp = Find<Levels>("Levels").LevelsList[2].GetComponentInChildren<HelpLevel>(true);
        Canvas hud = Find<Canvas>("HUD");
        Transform background = Find("Background").transform;

        // UnlockAllLevels stores 3 as the last opened id, and ClearPlayerPrefs then brings it back
        // to 0.
        Play("inspect Levels UnlockAllLevels");
        Assert.Equal(3, Levels.GetLastLevelOpenedId());
        Play("inspect Levels ClearPlayerPrefs", "inspect Levels ShowAllHelp");
        Assert.Equal(0, Levels.GetLastLevelOpenedId());
        Assert.True(levelThreeHelp.gameObject.activeSelf);
        Play("inspect Levels HideAllHelp", "inspect 1 Theme THEME_02");
        Assert.False(levelThreeHelp.gameObject.activeSelf);
        Assert.True(background.GetComponent<ThemeBase>().Theme02.activeSelf);
        // Resetting the camera and scale first means the later SetMainCamera and Fill commands
        // must restore them for the asserts to pass.
        hud.worldCamera = null;
        background.localScale = Vector3.one;
        // Unknown button names and unknown objects are reported as messages in Output.
        Play("inspect HUD SetMainCamera", "inspect Background Fill", "inspect Levels NoSuchButton", "inspect Nobody Fill");
        Assert.Same(Camera.main, hud.worldCamera);
        Assert.Equal(1.111f, background.localScale.x, 3);
        Assert.Contains("no inspector button NoSuchButton on an active Levels", Output);
        Assert.Contains("no inspector button Fill on an active Nobody", Output);

        Play("inspect GameState ShowLevelSelect");
        Transform content = Find("Content").transform;
        // Removing one level button and then running CreateButtons must leave exactly three
        // children.
        Object.Destroy(content.GetChild(0).gameObject);
        Play("inspect Content CreateButtons");
        Assert.Equal(3, content.childCount);
        Play("inspect GameState ShowGame");
        Assert.NotNull(Find("Star1"));
    }
}
