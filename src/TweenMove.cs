/*
 * Moves the object to Position over Duration, optionally setting the start from TweenMoveBegin
 * first. A RectTransform is tweened by anchored position using x and y; any other transform is
 * tweened by local position.
 */
using UnityEngine;
using DG.Tweening;

public class TweenMove : TweenBase
{
    [System.Serializable]
    public class TweenMoveBeginData
    {
        public bool IsWork;
        public Vector3 Position;
    }

    public TweenMoveBeginData TweenMoveBegin;
    public Vector3 Position;

    public override void StartTween(TweenCallback i_CompleteCallback = null)
    {
        base.StartTween();

        var rectTransform = gameObject.GetComponent<RectTransform>();
        if (TweenMoveBegin.IsWork)
        {
            if (rectTransform == null)
            {
                transform.localPosition = TweenMoveBegin.Position;
            }
            else
            {
                // UI elements take only x and y of the start position; z is dropped.
                rectTransform.anchoredPosition = new Vector2(TweenMoveBegin.Position.x, TweenMoveBegin.Position.y);
            }
        }

        if (rectTransform == null)
        {
            m_Tweener = transform.DOLocalMove(Position, Duration);
        }
        else
        {
            m_Tweener = rectTransform.DOAnchorPos(Position, Duration);
        }

        InitTweenFinish(i_CompleteCallback);
    }
}
