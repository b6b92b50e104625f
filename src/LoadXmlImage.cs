using System.Collections;
using UnityEngine;

/// <summary>
/// Lives on "LoadAdsApp". Keeps the cross-promotion store ids that LoadRemotePolicy hands on and
/// downloads their images into sprites for XmlImage.
/// </summary>
public class LoadXmlImage : MonoBehaviour
{
	public string GooglePlayId;
	public string GooglePlayIdEnd;
	public Sprite mySprite;
	public Sprite mySpriteEnd;

	public void ParseDataServer(string link, string image)
	{
		GooglePlayId = link;
		StartCoroutine(LoadImage(image, false));
	}

	public void ParseDataServerEnd(string image, string link)
	{
		GooglePlayIdEnd = link;
		StartCoroutine(LoadImage(image, true));
	}

	IEnumerator LoadImage(string image, bool end)
	{
		WWW www = new WWW(image);
		yield return www;
		if (www.error != null)
			yield break;
		Texture2D texture = www.texture;
		Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		if (end)
			mySpriteEnd = sprite;
		else
			mySprite = sprite;
	}
}
