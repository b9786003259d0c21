/*
 * Odin global config asset stored under Resources/LocalManagers, holding two inspector values:
 * Test1, which defaults to 3, and Test2, which defaults to true.
 */
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;

[GlobalConfig("Resources/LocalManagers", UseAsset = true)]
[CreateAssetMenu(menuName = "LocalManagers/GameManagerLocal")]
[HideReferenceObjectPicker]
[HideMonoScript]
public class GameManagerLocal : GlobalConfig<GameManagerLocal> 
{
    public int Test1 = 3;

    public bool Test2 = true;
}
