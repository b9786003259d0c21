using UnityEngine;

/// <summary>
/// The ball's component. Its spawn is announced to the HUD, the help and the pose savers.
/// </summary>
public class Ball : MonoBehaviour
{
    public delegate void BallSpawnListener(GameObject i_Ball);

    /// <summary>
    /// The event starts with an empty handler, so raising it never needs a null check.
    /// </summary>
    public static event BallSpawnListener BallSpawnListeners = (GameObject a) => {};

    public static void BallSpawn(GameObject i_Ball)
    {
        BallSpawnListeners(i_Ball);
    }
}
