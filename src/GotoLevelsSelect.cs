/*
 * Button handler that sets the static game state to level select and, if a GameState exists in the
 * scene, asks it to show the level select view.
 */
using UnityEngine;

public class GotoLevelsSelect : MonoBehaviour
{
    public void Down()
    {
        GameState.StateNow = GameState.State.LEVEL_SELECT;
        GameState gameState = FindObjectOfType<GameState>();
        if (gameState != null)
        {
            gameState.ShowLevelSelect();
        }
    }
}
