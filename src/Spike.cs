/*
 * A hazard with exactly ObstacleBase's behaviour: contact deactivates the player ball.
 */
using UnityEngine;

public class Spike : ObstacleBase
{
}
