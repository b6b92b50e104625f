using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class TweenManager : MonoBehaviour
{
	public Vector3 posNew;

	private Vector3 posDf;

	private bool destroy;

	private void Awake()
	{
		// The start position is captured before any tween moves the object.
		this.posDf = base.transform.position;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Tweens localPosition to posNew over 1 second. If des is true, the object is destroyed when
	/// the tween completes.
	/// </summary>
	public void MoveToNewPosition(bool des)
	{
		this.destroy = des;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", this.posNew);
		HOTween.To(base.transform, 1f, tweenParms).ApplyCallback(CallbackType.OnComplete, new TweenDelegate.TweenCallback(this.Kill));
	}

	public void MoveToPositionDefault(bool des)
	{
		this.destroy = des;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("position", this.posDf);
		HOTween.To(base.transform, 1f, tweenParms).ApplyCallback(CallbackType.OnComplete, new TweenDelegate.TweenCallback(this.Kill));
	}

	/// <summary>
	/// Runs on tween completion. It uses the flag from the most recent Move call.
	/// </summary>
	private void Kill()
	{
		if (this.destroy)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void SetPositionDefault()
	{
		base.transform.position = this.posDf;
	}
}
