/*
 * Skip button: it logs the skip for the current level and shows a rewarded video. When the video
 * succeeds, it opens the next level id and returns to level select through GameState, if one
 * exists.
 */
using UnityEngine;

public class SkipLevelButton : MonoBehaviour
{
    public void DownSkip()
    {
        Mediator.Instance.LogSkipLevel(Levels.s_CurrentLevel);
        Mediator.Instance.ShowRewardVideo(rewardVideoSuccess);
    }

    private void rewardVideoSuccess(string i_AdNetwork)
    {
        GameState.StateNow = GameState.State.LEVEL_SELECT;
        // Opens the level after the current one; for example, current level 4 sets the last opened
        // id to 5.
        Levels.SetLastLevelOpenedId(Levels.s_CurrentLevel + 1);
        GameState gameState = FindObjectOfType<GameState>();
        if (gameState != null)
        {
            gameState.ShowLevelSelect();
        }
    }
}
