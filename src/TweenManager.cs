/*
 * Slides its object with HOTween over one second, either to posNew in local space or back to the
 * world position it had at Awake, and can destroy the object when the slide ends.
 */
using Holoville.HOTween;
using UnityEngine;

public class TweenManager : MonoBehaviour
{
	public Vector3 posNew;

	private Vector3 posDf;

	/// <summary>
	/// Shared by both moves and read only when a tween completes, so a later call's flag also
	/// decides what an earlier unfinished tween does.
	/// </summary>
	private bool destroy;

	private void Awake()
	{
		posDf = transform.position;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void MoveToNewPosition(bool des)
	{
		destroy = des;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", posNew);
		HOTween.To(transform, 1f, tweenParms).ApplyCallback(CallbackType.OnComplete, Kill);
	}

	public void MoveToPositionDefault(bool des)
	{
		destroy = des;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("position", posDf);
		HOTween.To(transform, 1f, tweenParms).ApplyCallback(CallbackType.OnComplete, Kill);
	}

	private void Kill()
	{
		if (destroy)
		{
			Destroy(gameObject);
		}
	}

	public void SetPositionDefault()
	{
		transform.position = posDf;
	}
}
