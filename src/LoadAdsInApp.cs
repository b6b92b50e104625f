using UnityEngine;

/// <summary>
/// Lives on "LoadAdsApp". Keeps the app link and image that LoadRemotePolicy hands on.
/// </summary>
public class LoadAdsInApp : MonoBehaviour
{
	public string LinkApp;
	public string ImageApp;
	public string LinkAppEnd;
	public string ImageAppEnd;

	public void ParseDataServer(string link, string image)
	{
		LinkApp = link;
		ImageApp = image;
	}

	public void ParseDataServerEnd(string link, string image)
	{
		LinkAppEnd = link;
		ImageAppEnd = image;
	}
}
