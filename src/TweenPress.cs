using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// Presses scale to 0.8 over timeEff, then back to 1 over timeEff, then call back. With timeEff
/// 0.1, the callback fires after 0.2 s.
/// </summary>
public class TweenPress : MonoBehaviour
{
	public bool EnableCallback;

	public GameObject OJCallback;

	public string MessageCallback;

	public float timeEff;

	private bool IsPress;

	public bool PlaySoundClick;

	public AudioClip audioclick;

	private void OnMouseUpAsButton()
	{
		this.Press();
	}

	private void FinishTweenPress()
	{
		this.IsPress = false;
	}

	public void PlayAudioClick()
	{
		// An AudioSource is added on first use so base.audio has something to play.
		if (base.GetComponent<AudioSource>() == null)
		{
			base.gameObject.AddComponent<AudioSource>();
		}
		if (PlayerPrefs.GetInt("IsSound") == 0 && this.audioclick != null)
		{
			base.audio.clip = this.audioclick;
			base.audio.volume = 1f;
			base.audio.loop = false;
			base.audio.Play();
		}
	}

	public void Press()
	{
		// Taps are ignored until CallBack clears IsPress.
		if (this.IsPress)
		{
			return;
		}
		if (this.PlaySoundClick)
		{
			// The object's own clip takes precedence; otherwise the shared click on "BG" plays.
			if (this.audioclick != null)
			{
				this.PlayAudioClick();
			}
			else if (GameObject.Find("BG") != null)
			{
				GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
			}
		}
		this.IsPress = true;
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", new Vector3(0.8f, 0.8f, 1f));
		HOTween.To(base.transform, this.timeEff, tweenParms);
		base.Invoke("PressUp", this.timeEff);
	}

	private void PressUp()
	{
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", new Vector3(1f, 1f, 1f));
		HOTween.To(base.transform, this.timeEff, tweenParms);
		base.Invoke("CallBack", this.timeEff);
	}

	private void CallBack()
	{
		this.FinishTweenPress();
		if (this.EnableCallback)
		{
			// With DontRequireReceiver, a missing method on the target is not an error.
			this.OJCallback.SendMessage(this.MessageCallback, SendMessageOptions.DontRequireReceiver);
		}
	}
}
