/*
 * On start, tweens the object's world position over TimeSroll seconds to where Target is at that
 * moment; later movement of Target is not followed.
 */
using Holoville.HOTween;
using UnityEngine;

public class TweenScrollEff : MonoBehaviour
{
	public Transform Target;

	public float TimeSroll;

	private void Start()
	{
		Scroll();
	}

	private void Update()
	{
	}

	public void Scroll()
	{
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("position", Target.position);
		HOTween.To(transform, TimeSroll, tweenParms);
	}
}
