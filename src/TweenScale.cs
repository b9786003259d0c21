/*
 * Scale tween built on TweenBase: it optionally snaps to a uniform starting scale, then tweens
 * uniformly to ScaleEnd over Duration and hands the completion callback to InitTweenFinish.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class TweenScale : TweenBase
{
	public ScaleBeginData ScaleBegin;

	public float ScaleEnd;

	public override void StartTween(TweenCallback i_CompleteCallback = null)
	{
		// The base call gets no callback; the callback goes to InitTweenFinish after m_Tweener is
		// set.
		base.StartTween();
		if (ScaleBegin.IsWork)
		{
			transform.localScale = new Vector3(ScaleBegin.Scale, ScaleBegin.Scale, ScaleBegin.Scale);
		}
		
		m_Tweener = transform.DOScale(ScaleEnd,Duration);
		InitTweenFinish(i_CompleteCallback);
	}

	[System.Serializable]
	public class ScaleBeginData
	{
		public bool IsWork;

		public float Scale;
	}
}
