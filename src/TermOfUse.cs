using UnityEngine;

/// <summary>
/// A terms popup; the back key closes it through ClosePopup.
/// </summary>
public class TermOfUse : MonoBehaviour
{
	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
