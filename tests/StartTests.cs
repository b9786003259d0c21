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

        Assert.Equal(new[] { 240, 720, 1440, 2880 }, Find<NotificationsManager>("NotificationsManager").Scheduled.Select(x => x.Minutes));
        int reminders = Output.IndexOf("[notifications] in 2880");
        int coreLoop = Output.IndexOf("HUDManager: core loop started, HUD under HUD");
        int gameStart = Output.IndexOf("LevelManager : OnGame_Start");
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
        Screen.width = 1920;
        Screen.height = 1080;

        Load();

        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.Equal(17.778f / 10.24f, Find("Background").transform.localScale.x, 3);
    }

    [Fact]
    public void DesignerButtonsOfLevels()
    {
        Load();
        Levels levels = Find<Levels>("Levels");
        HelpLevel levelThreeHelp = levels.LevelsList[2].GetComponentInChildren<HelpLevel>(true);

        levels.UnlockAllLevels();
        Assert.Equal(3, Levels.GetLastLevelOpenedId());
        levels.ClearPlayerPrefs();
        Assert.Equal(0, Levels.GetLastLevelOpenedId());
        levels.ShowAllHelp();
        Assert.True(levelThreeHelp.gameObject.activeSelf);
        levels.HideAllHelp();
        Assert.False(levelThreeHelp.gameObject.activeSelf);
    }

    [Fact]
    public void DesignerButtonsOfTheScreens()
    {
        Load();
        GameState gameState = Find<GameState>("GameState");
        Canvas hud = Find<Canvas>("HUD");
        Transform background = Find("Background").transform;

        gameState.ShowLevelSelect();
        LevelSelectContent content = Find<LevelSelectContent>("Content");
        content.CreateButtons();
        Assert.Equal(3, content.transform.childCount);
        gameState.ShowGame();
        Assert.NotNull(Find("Star1"));

        hud.worldCamera = null;
        hud.GetComponent<CanvasCameraSetter>().SetMainCamera();
        Assert.Same(Camera.main, hud.worldCamera);
        background.localScale = Vector3.one;
        background.GetComponent<FillSprite>().Fill();
        Assert.Equal(1.111f, background.localScale.x, 3);
    }
}
