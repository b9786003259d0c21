/*
 * Progress marker holding three star variants, of which ShowStar activates at most one for the
 * values 1 to 3, while any other value hides all three. From Start until it is destroyed, it turns
 * its Canvas's overrideSorting off on each level init and on when a level completes.
 */
using UnityEngine;

public class StarLevelProgress : MonoBehaviour
{
    public GameObject Star01;

    public GameObject Star02;

    public GameObject Star03;

    // Start is called before the first frame update
    private void Start()
    {
        Levels.LevelInitListeners += levelInitCallback;
        Levels.LevelCompletedListeners += levelCompletedCallback;
    }

    private void OnDestroy()
    {
        Levels.LevelInitListeners -= levelInitCallback;
        Levels.LevelCompletedListeners -= levelCompletedCallback;
    }


    /// <summary>
    /// Hides all three variants first, so exactly one is left active for the values 1 to 3 and none
    /// for any other value.
    /// </summary>
    public void ShowStar( int i_Star)
    {
        Star01.SetActive(false);
        Star02.SetActive(false);
        Star03.SetActive(false);
        switch (i_Star)
        {
            case 1:
                Star01.SetActive(true);
                break;
            case 2:
                Star02.SetActive(true);
                break;
            case 3:
                Star03.SetActive(true);
                break;
        }
    }

    private void levelInitCallback(int i_CurrentLevel)
    {
        // Requires a Canvas on the same object; GetComponent runs on each event rather than being
        // cached.
        GetComponent<Canvas>().overrideSorting = false;
    }

    private void levelCompletedCallback( int i_CurrentLevel, Level i_Level)
    {
        GetComponent<Canvas>().overrideSorting = true;
    }
}
