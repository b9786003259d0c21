/*
 * Fades the alpha of an Image on this object, or otherwise a SpriteRenderer, to FadeEnd over
 * Duration, optionally setting a starting alpha first. If neither component is present, nothing is
 * tweened and the callback is never attached.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TweenFade : TweenBase
{
    [System.Serializable]
    public class FadeBeginData
    {
        public bool IsWork;
        public float Fade;
    }

    public FadeBeginData FadeBegin;
    public float FadeEnd;

    public override void StartTween(TweenCallback i_CompleteCallback = null)
    {
        // The callback is not passed to the base, which only kills the old tween; InitTweenFinish
        // attaches it later.
        base.StartTween();

        var image = GetComponent<Image>();
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (FadeBegin.IsWork)
        {
            if (image != null)
            {
                // Only alpha is replaced; the colour's RGB values are kept.
                image.color = new Color(image.color.r, image.color.g, image.color.b, FadeBegin.Fade);
            }
            if (spriteRenderer != null)
            {
                spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, FadeBegin.Fade);
            }
        }

        if (image != null)
        {
            m_Tweener = image.DOFade(FadeEnd, Duration);
        }
        else if (spriteRenderer != null)
        {
            m_Tweener = spriteRenderer.DOFade(FadeEnd, Duration);
        }
        else
        {
            return;
        }

        InitTweenFinish(i_CompleteCallback);
    }
}
