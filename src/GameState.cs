/*
 * Switches the scene between gameplay and level select by turning two object groups on and off.
 * StateNow is static, so the state chosen on the first Awake carries over when the scene loads
 * again. Entering GAME calls Levels.Init, which builds the current level. The inspector buttons
 * switch states directly.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class GameState : MonoBehaviour
{
    public enum State
    {
        EMPTY,
        GAME,
        LEVEL_SELECT
    }

    public static State StateNow = State.EMPTY;

    public State StateDefault;

    public System.Collections.Generic.List<GameObject> GameObjects;

    public System.Collections.Generic.List<GameObject> LevelSelectObjects;

    private void Awake()
    {
        // Runs only while the static state is still EMPTY, so a later scene load keeps the
        // previous state.
        if (StateNow == State.EMPTY)
        {
            StateNow = this.StateDefault;

            // With no default set, players who have unlocked past level 0 see level select, and
            // new players start level 0 directly.
            if (StateNow == State.EMPTY)
            {
                if (Levels.GetLastLevelOpenedId() > 0)
                {
                    StateNow = State.LEVEL_SELECT;
                }
                else
                {
                    Levels.s_CurrentLevel = 0;
                    StateNow = State.GAME;
                }
            }
        }

        this.SetGameState(StateNow);
    }

    private void Start()
    {
        switch (StateNow) {


            case State.GAME:
                MKSingletonMB<MKAudioManager>.Instance.PlayMusic("Game");
                break;
            
            case State.LEVEL_SELECT:
                MKSingletonMB<MKAudioManager>.Instance.PlayMusic("Game");
                break;

        }
    }

    public void SetGameState(State i_State)
    {
        StateNow = i_State;

        // Both groups are turned off first. An object listed in both groups ends up active only if
        // the chosen state's list holds it, and EMPTY leaves everything off.
        this.GameObjects.ForEach(x =>
        {
            x.SetActive(false);
        });

        this.LevelSelectObjects.ForEach(x =>
        {
            x.SetActive(false);
        });

        switch (StateNow) {


            case State.GAME:
                this.GameObjects.ForEach(x =>
                {
                    x.SetActive(true);
                });

                // Each entry into GAME rebuilds the level at Levels.s_CurrentLevel.
                FindObjectOfType<Levels>().Init();
                break;
            
            case State.LEVEL_SELECT:
                this.LevelSelectObjects.ForEach(x =>
                {
                    x.SetActive(true);
                });
                break;


        }
    }

    [Button]
    public void ShowLevelSelect()
    {
        this.SetGameState(State.LEVEL_SELECT);
    }

    [Button]
    public void ShowGame()
    {
        this.SetGameState(State.GAME);
    }
}
