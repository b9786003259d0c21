/*
 * Builds the level select grid. Buttons are rebuilt only when the child count differs from the
 * number of levels. The content height is set to fit the needed rows, and each button is placed by
 * a column anchor and a row offset. Finally the content is shifted up by one row spacing for each
 * full row before the current level.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;

public class LevelSelectContent : MonoBehaviour
{
    public Levels LevelsPrefab;

    public GameObject LevelSelectItemPrefab;

    public float IndentBegin;

    public float IndentItemBetween;

    public float IndentEnd;

    public int CountItemsInRow;

    // Start is called before the first frame update
    void Start()
    {
        CreateButtons();
    }

    [Button]
    public void CreateButtons()
    {
        // A matching child count keeps the existing buttons, so repeated calls from Start or the
        // inspector button do not duplicate them.
        if (transform.childCount != LevelsPrefab.LevelsList.Count)
        {
            transform.RemoveAllChild();

            // Rows are rounded up by integer division; for example, 10 levels at 4 per row gives 3
            // rows, so the height is 2 * IndentItemBetween + IndentBegin + IndentEnd.
            float height = (((LevelsPrefab.LevelsList.Count + CountItemsInRow - 1) / CountItemsInRow) - 1) * IndentItemBetween + IndentBegin + IndentEnd;
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, height);

            for (int i = 0; i < LevelsPrefab.LevelsList.Count; i++)
            {
                GameObject item = Instantiate(LevelSelectItemPrefab, transform);
                item.name = "" + i;

                RectTransform rt = item.GetComponent<RectTransform>();

                // Columns are spread evenly between the horizontal anchors 1/(n+2) and 1-1/(n+2);
                // for example, n = 4 gives 1/6, 7/18, 11/18 and 5/6. CountItemsInRow must exceed 1
                // because n-1 is a divisor.
                rt.anchorMin = new Vector2(1.0f / (CountItemsInRow + 2) + (1.0f - 2.0f / (CountItemsInRow + 2)) / (CountItemsInRow - 1) * (i% CountItemsInRow), rt.anchorMin.y);
                rt.anchorMax = rt.anchorMin;
                // Row r sits at half the height minus IndentBegin minus r row spacings, so row 0
                // is IndentBegin below the top edge.
                rt.anchoredPosition = new Vector2(0, height * 0.5f - (IndentBegin + IndentItemBetween * (i / CountItemsInRow)));

                item.GetComponent<LevelSelectButton>().Init(i);
            }


        }

        // For example, current level 9 at 4 per row gives 2 rows, which moves the content up by 2
        // * IndentItemBetween.
        int moveDownRows = Levels.s_CurrentLevel / CountItemsInRow;
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, moveDownRows * IndentItemBetween);
    }
}
