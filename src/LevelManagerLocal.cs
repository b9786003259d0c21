/*
 * Odin global config asset under Resources/LocalManagers that holds the list of Level entries and
 * a read-only Score.
 */
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System.Collections.Generic;
using UnityEngine;

[GlobalConfig("Resources/LocalManagers", UseAsset = true)]
[CreateAssetMenu(menuName = "LocalManagers/LevelManagerLocal")]
[HideReferenceObjectPicker]
[HideMonoScript]
public class LevelManagerLocal : GlobalConfig<LevelManagerLocal>
{
    /// <summary>
    /// PropertyOrder -10 places Score above the Levels list in the inspector, and ReadOnly stops it
    /// from being edited there.
    /// </summary>
    [ReadOnly]
    [PropertyOrder(-10)]
    public float Score;

    [Header("Levels")]
    public List<Level> Levels = new List<Level>();


}
