/*
 * Help overlay that hides itself when a ball spawns while it is enabled. The callback also
 * unsubscribes, and removing the already removed handler again in OnDisable has no effect.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour
{
    private void OnEnable()
    {
        Ball.BallSpawnListeners += BallSpwanedCallback;
    }

    private void OnDisable()
    {
        Ball.BallSpawnListeners -= BallSpwanedCallback;
    }

    /// <summary>
    /// SetActive(false) runs OnDisable at once, so the handler is removed there before the next
    /// line removes it again.
    /// </summary>
    private void BallSpwanedCallback(GameObject i_Ball)
    {
        gameObject.SetActive(false);
        Ball.BallSpawnListeners -= BallSpwanedCallback;
    }
}
