/*
 * Win screen that, each time it is enabled, flies the stars from the progress marker matching the
 * spawned-ball count into the screen's star slots. It then shows the try-again button only when
 * the level's star count is not three and plays the end-level sound. The Stars images serve only
 * as target points and are hidden once their positions have been read. It hides itself on the next
 * level init, with the LevelInitListeners subscription added at the end of enable and removed on
 * disable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CanvasGameWin : MonoBehaviour
{
    public List<Image> Stars;

    public AnimationData Animation;

    public StarsPanel StarsPanel;

    public Levels Levels;

    public GameObject TryAgainButton;

    private void OnEnable()
    {

        // Star slots are switched on before the tweens read their positions and are switched off
        // again once the tweens are set up.
        for (int i = 0; i < Stars.Count; i++)
        {
            Stars[i].gameObject.SetActive(true);
        }

        // Defaults to the third marker. One spawned ball selects the first marker and two select
        // the second, so any other count, including zero or more than two, uses the third.
        StarLevelProgress slp = StarsPanel.StarLevelProgress03;
        switch (Levels.s_BallSpawnedCount)
        {
            case 1:
                slp = StarsPanel.StarLevelProgress01;
                break;
            case 2:
                slp = StarsPanel.StarLevelProgress02;
                break;
        }

        // Runs three times, so each Star0N object needs at least three children and Stars needs at
        // least three entries.
        for (int i = 0; i < 3; i++)
        {
            // Scale 1 divided by the marker root's x scale cancels that scale; for example, a root
            // scale of 0.5 gives 2. The delay grows per index, so DelayFirstStar 0.2 with
            // DelayPerStar 0.1 starts stars at 0.2, 0.3 and 0.4. SetAutoKill(false) keeps the
            // tweens alive after they finish.
            slp.Star01.transform.GetChild(i).DOScale(1.0f / slp.transform.localScale.x, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);
            slp.Star01.transform.GetChild(i).DOMove(Stars[i].transform.position, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);

            // All three star variants are animated the same way, whichever one ShowStar left
            // active.
            slp.Star02.transform.GetChild(i).DOScale(1.0f / slp.transform.localScale.x, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);
            slp.Star02.transform.GetChild(i).DOMove(Stars[i].transform.position, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);
            
            slp.Star03.transform.GetChild(i).DOScale(1.0f / slp.transform.localScale.x, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);
            slp.Star03.transform.GetChild(i).DOMove(Stars[i].transform.position, Animation.TimeStarShow).SetDelay(Animation.DelayPerStar * i + Animation.DelayFirstStar).SetEase(Animation.AnimationEase).SetAutoKill(false);
        }

        for (int i = 0; i < Stars.Count; i++)
        {
            Stars[i].gameObject.SetActive(false);
        }

        // Try again is offered for any star count other than three.
        TryAgainButton.SetActive(Levels.GetStarCount() != 3);

        MKSingletonMB<MKAudioManager>.Instance.PlaySound("endLevelStar");

        // Subscribing here, after the setup, means a level init hides the screen only while it is
        // enabled.
        Levels.LevelInitListeners += levelInitCallback;
    }

    private void OnDisable()
    {
        Levels.LevelInitListeners -= levelInitCallback;
    }

    private void levelInitCallback(int i_CurrentLevel)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Inspector tween settings: TimeStarShow is each tween's duration, DelayFirstStar delays the
    /// first star and DelayPerStar adds to the delay for each later index.
    /// </summary>
    [System.Serializable]
    public class AnimationData
    {
        public Ease AnimationEase = Ease.OutQuad;

        public float TimeStarShow;

        public float DelayFirstStar;

        public float DelayPerStar;
    }
}
