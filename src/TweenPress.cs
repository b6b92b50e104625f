/*
 * Button press effect: a click shrinks the object to 0.8 scale over timeEff, grows it back over
 * another timeEff, then clears the busy flag and optionally sends MessageCallback to OJCallback.
 * With a timeEff of 0.1 the whole press takes 0.2 s, and further presses are ignored until then.
 * The click sound uses audioclick when it is set, or else the Sound on the BG object.
 */
using Holoville.HOTween;
using UnityEngine;

public class TweenPress : MonoBehaviour
{
	public bool EnableCallback;

	public GameObject OJCallback;

	public string MessageCallback;

	public float timeEff;

	/// <summary>
	/// Set in Press and cleared only in CallBack, after both halves of the animation have run.
	/// </summary>
	private bool IsPress;

	public bool PlaySoundClick;

	public AudioClip audioclick;

	private void OnMouseUpAsButton()
	{
		Press();
	}

	private void FinishTweenPress()
	{
		IsPress = false;
	}

	public void PlayAudioClick()
	{
		// An AudioSource is added on first use so the audio shortcut has something to play.
		if (GetComponent<AudioSource>() == null)
		{
			gameObject.AddComponent<AudioSource>();
		}
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioclick != null)
		{
			audio.clip = audioclick;
			audio.volume = 1f;
			audio.loop = false;
			audio.Play();
		}
	}

	public void Press()
	{
		if (IsPress)
		{
			return;
		}
		if (PlaySoundClick)
		{
			if (audioclick != null)
			{
				PlayAudioClick();
			}
			else if (GameObject.Find("BG") != null)
			{
				GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
			}
		}
		IsPress = true;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", new Vector3(0.8f, 0.8f, 1f));
		HOTween.To(transform, timeEff, tweenParms);
		// PressUp and then CallBack are scheduled by name through Invoke, so renaming either one
		// silently breaks the chain.
		Invoke("PressUp", timeEff);
	}

	private void PressUp()
	{
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", new Vector3(1f, 1f, 1f));
		HOTween.To(transform, timeEff, tweenParms);
		Invoke("CallBack", timeEff);
	}

	private void CallBack()
	{
		FinishTweenPress();
		if (EnableCallback)
		{
			// OJCallback must be set whenever EnableCallback is true; DontRequireReceiver means a
			// target with no matching method is ignored.
			OJCallback.SendMessage(MessageCallback, SendMessageOptions.DontRequireReceiver);
		}
	}
}
