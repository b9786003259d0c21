/*
 * Each frame sets the finger's Tap to TrackTap while Track's z rotation lies strictly between
 * Rotation.Min and Rotation.Max, and to the opposite otherwise.
 */
using UnityEngine;

public class HelpStepRotation : HelpStepBase
{
    public MKRangeValue Rotation;

    protected override void update()
    {
        base.update();

        var rotationZ = Track.rotation.eulerAngles.z;
        // Maps the angle into -180..180 so a range may span zero; for example, 350 becomes -10.
        if (rotationZ > 180)
        {
            rotationZ -= 360;
        }
        else if (rotationZ < -180)
        {
            rotationZ += 360;
        }

        if (rotationZ > Rotation.Min && rotationZ < Rotation.Max)
        {
            HelpFinger.Tap = TrackTap;
        }
        else
        {
            HelpFinger.Tap = !TrackTap;
        }
    }
}
