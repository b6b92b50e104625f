// Stand-in for the HOTween tweening library (Holoville.HOTween): a small working replacement that
// moves Vector3 properties of a target over scaled time and runs the completion callbacks.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		internal static readonly List<Tweener> tweens = new List<Tweener>();
		static GameObject driver;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (driver == null)
			{
				driver = new GameObject("HOTween");
				driver.AddComponent<TweenDriver>();
				Object.DontDestroyOnLoad(driver);
			}
			Tweener tween = new Tweener(target, duration, parms);
			tweens.Add(tween);
			return tween;
		}
	}

	public class TweenParms
	{
		internal readonly List<(string name, Vector3 to)> props = new List<(string, Vector3)>();
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string name, object value)
		{
			// Only Vector3 values work in this stub; HOTween itself also tweens floats, colours
			// and other types.
			props.Add((name, (Vector3)value));
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback callback)
		{
			onComplete += callback;
			return this;
		}
	}

	public enum CallbackType
	{
		OnComplete
	}

	public class Tweener : ABSTweenComponent
	{
		readonly object target;
		readonly float duration;
		readonly List<(PropertyInfo property, Vector3 from, Vector3 to)> props;
		float elapsed;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			onComplete = parms.onComplete;
			props = parms.props.Select(p =>
			{
				PropertyInfo property = target.GetType().GetProperty(p.name);
				return (property, (Vector3)property.GetValue(target), p.to);
			}).ToList();
		}

		// Moves a step; true once done.
		internal bool Step(float time)
		{
			if (target is Object o && o == null)
				return true;
			elapsed += time;
			float t = elapsed + Engine.Tolerance >= duration ? 1 : elapsed / duration;
			foreach ((PropertyInfo property, Vector3 from, Vector3 to) in props)
				property.SetValue(target, t < 1 ? from + (to - from) * t : to);
			if (t < 1)
				return false;
			onComplete?.Invoke();
			return true;
		}
	}

	// The hidden behaviour that drives every tween; it survives level loads.
	class TweenDriver : MonoBehaviour
	{
		void Update()
		{
			foreach (Tweener tween in HOTween.tweens.ToList())
				if (tween.Step(Time.deltaTime))
					HOTween.tweens.Remove(tween);
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public abstract class ABSTweenComponent
	{
		internal TweenDelegate.TweenCallback onComplete;

		/// <summary>
		/// The callback type is ignored in this stub.
		/// </summary>
		public void ApplyCallback(CallbackType type, TweenDelegate.TweenCallback callback) => onComplete += callback;
	}
}
