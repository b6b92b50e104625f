using UnityEngine;

/// <summary>
/// The next item of a play step. Active turns it on for play: the object shown, its collider on
/// again (StopMove turned it off), and its drag hint shown where it has one.
/// </summary>
public class ActiveToPlay : MonoBehaviour
{
	public void Active()
	{
		gameObject.SetActive(true);
		if (collider2D != null)
			collider2D.enabled = true;
		DrapItem drap = GetComponent<DrapItem>();
		if (drap != null && drap.Help1 != null)
			drap.Help1.SetActive(true);
	}
}
