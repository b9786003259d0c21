/*
 * Failure screen that hides itself when the next level initializes, listening to
 * Levels.LevelInitListeners only while enabled.
 */
using UnityEngine;

public class CanvasGameFailed : MonoBehaviour
{
    private void OnEnable()
    {
        Levels.LevelInitListeners += levelInitCallback;
    }

    private void OnDisable()
    {
        Levels.LevelInitListeners -= levelInitCallback;
    }


    private void levelInitCallback(int i_CurrentLevel)
    {
        gameObject.SetActive(false);
    }
}
