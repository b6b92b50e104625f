using System.Collections;
using UnityEngine;

/// <summary>
/// Lives on "LoadAdsApp". Connected turns true once a request to Link answers without error.
/// </summary>
public class TestConnect : MonoBehaviour
{
	public string Link;
	public bool Connected;

	void Start()
	{
		StartCoroutine(CheckConnect());
	}

	IEnumerator CheckConnect()
	{
		WWW www = new WWW(Link);
		yield return www;
		Connected = www.error == null;
	}

	/// <summary>
	/// Whether the device has a network at all.
	/// </summary>
	public bool InternetConnect()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
