using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List of ID enums that we will use to tag our DOTweens and will be used to split them into different groups
/// Notice that we start the enum with 10. We want a little padding to make sure we don't conflict with other possible dotween groups.
/// </summary>
public class DOTweenIDs
{
    /// <summary>
    /// The ID starts at 10 to leave room below it for other tween groups.
    /// </summary>
    public static readonly int DummyID = 10;
}
