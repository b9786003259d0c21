/*
 * Level selection tile that takes a zero-based level id and shows it as a one-based number. It
 * shows either an unlocked look with earned stars or a locked look, depending on the last opened
 * level id stored by Levels. Start and OnEnable repeat Init with the stored id, so the tile
 * refreshes whenever it reappears. Clicking a tile clears the hint flag, makes its level current
 * and switches GameState to the game view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelSelectButton : MonoBehaviour
{
    public TextMeshProUGUI LevelText;

    public GameObject LockImage;

    public Sprite BaseOpenImage;
    public Sprite BaseLockImage;

    public GameObject StarArea;
    public List<Image> Stars;
    public Sprite StarNormal;
    public Sprite StarGray;

    /// <summary>
    /// Serialized but hidden, so an id that Init assigns in edit mode stays with the object and is
    /// reused by Start and OnEnable.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private int m_levelId;

    private bool m_IsWork;

    // Start is called before the first frame update
    void Start()
    {
        Init(m_levelId);
    }

    private void OnEnable()
    {
        Init(m_levelId);
    }

    public void Init( int i_LevelId)
    {
        m_levelId = i_LevelId;
        // The displayed number is the id plus one; for example, id 0 shows 1.
        LevelText.text   = string.Format("{0}",m_levelId + 1);
        // Ids up to and including the last opened id are unlocked; for example, a last opened id
        // of 4 unlocks ids 0 to 4.
        if (m_levelId <= Levels.GetLastLevelOpenedId())
        {
            GetComponent<Button>().interactable = true;
            LevelText.gameObject.SetActive(true);
            LockImage.SetActive(false);

            StarArea.SetActive(true);
            // The first starCount images get StarNormal and the rest get StarGray; for example, 2
            // stars with 3 images gives normal, normal, gray. A count at or above Stars.Count
            // fills every image.
            int starCount = Levels.GetLevelStars(m_levelId);
            for (int i = 0; i < Stars.Count; i++)
            {
                if (i < starCount)
                    Stars[i].sprite = StarNormal;
                else
                    Stars[i].sprite = StarGray;
            }

            GetComponent<Image>().sprite = BaseOpenImage;
        }
        else
        {
            // Locked tiles still show their number but turn off button interaction, show the lock
            // and hide the stars.
            GetComponent<Button>().interactable = false;
            LevelText.gameObject.SetActive(true);
            LockImage.SetActive(true);
            StarArea.SetActive(false);

            GetComponent<Image>().sprite = BaseLockImage;
        }
    }

    public void DownLevelSelect()
    {
        // Clears the hint flag that HintButton sets, so it does not carry over to the picked
        // level.
        Levels.s_ShowHint = false;
        Levels.s_CurrentLevel = m_levelId;
        GameState.StateNow = GameState.State.GAME;
        GameState gameState = FindObjectOfType<GameState>();
        if (gameState != null)
        {
            gameState.ShowGame();
        }
    }
}
