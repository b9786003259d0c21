/*
 * Hint button: it logs the hint for the current level and shows a rewarded video. Only when the
 * video succeeds does it set the hint flag, mark help for the level and reload the game view
 * through GameState.
 */
using UnityEngine;

public class HintButton : MonoBehaviour
{
    public void DownHint()
    {
        Mediator.Instance.LogHintLevel(Levels.s_CurrentLevel);
        Mediator.Instance.ShowRewardVideo(rewardVideoSuccess);
    }

    private void rewardVideoSuccess(string i_AdNetwork)
    {
        Levels.s_ShowHint = true;
        // Help is recorded for the level itself, in addition to the static s_ShowHint flag set
        // just above.
        Levels.SetLevelShowHelp(Levels.s_CurrentLevel);
        GameState gameState = FindObjectOfType<GameState>();
        if (gameState != null)
        {
            gameState.ShowGame();
        }
    }


}
