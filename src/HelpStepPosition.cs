/*
 * Each frame sets the finger's Tap to TrackTap while Track lies strictly inside the x-y box from
 * PositionMin to PositionMax, and to the opposite otherwise.
 */
using UnityEngine;

public class HelpStepPosition : HelpStepBase
{
    public Vector3 PositionMin;
    public Vector3 PositionMax;

    protected override void update()
    {
        base.update();

        HelpFinger.Tap = ((Track.position.x > PositionMin.x && Track.position.x < PositionMax.x && 
                           Track.position.y > PositionMin.y && Track.position.y < PositionMax.y) == TrackTap);
    }
}
