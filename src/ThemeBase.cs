/*
 * Switches between two theme objects. ThemeChanged deactivates both, then activates only the one
 * matching THEME_01 or THEME_02.
 */
using UnityEngine;

public class ThemeBase : MonoBehaviour
{
    [System.Serializable]
    public enum TYPE
    {
        THEME_01,
        THEME_02
    }

    public GameObject Theme01;
    public GameObject Theme02;

    private void Start()
    {

    }

    public void ThemeChanged(TYPE i_NewTheme)
    {
        Theme01.SetActive(false);
        Theme02.SetActive(false);
        switch (i_NewTheme)
        {
            case TYPE.THEME_01:
                {
                    Theme01.SetActive(true);
                    break;
                }
            case TYPE.THEME_02:
                {
                    Theme02.SetActive(true);
                    break;
                }
        }
    }
}
