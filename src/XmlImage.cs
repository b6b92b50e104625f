/*
 * Shows a promotion image loaded by LoadXmlImage; isFirst selects the mySprite and GooglePlayId
 * pair, otherwise the End pair. In Awake the object deactivates itself when TestConnect reports no
 * connection or when the chosen sprite or id is missing, and otherwise it takes the sprite.
 * gotoLink removes the image and opens the store page for the chosen id.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour
{
	public SpriteRenderer myXmlImage;

	public bool isFirst;

	private TestConnect Testconnect;

	private LoadXmlImage loadXmlImage;

	private void Awake()
	{
		if (isFirst)
		{
			// Needs an object named LoadAdsApp carrying both LoadXmlImage and TestConnect when
			// Awake runs.
			loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if (!Testconnect.InternetConnect() || !Testconnect.Connected)
			{
				gameObject.SetActive(false);
			}
			// Deactivating above does not end Awake, so with Connected true this block still runs
			// even when InternetConnect() returned false.
			if (Testconnect.Connected)
			{
				if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null)
				{
					gameObject.SetActive(false);
				}
				else
				{
					myXmlImage.sprite = loadXmlImage.mySprite;
				}
			}
		}
		else
		{
			loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if (!Testconnect.InternetConnect() || !Testconnect.Connected)
			{
				gameObject.SetActive(false);
			}
			if (Testconnect.Connected)
			{
				if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null)
				{
					gameObject.SetActive(false);
				}
				else
				{
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}
	}

	/// <summary>
	/// Nothing here calls this private method, so it is reached by name, for example through
	/// SendMessage.
	/// </summary>
	private void gotoLink()
	{
		if (isFirst)
		{
			if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null)
			{
				Destroy(gameObject);
				Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
			}
		}
		else if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null)
		{
			Destroy(gameObject);
			Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
		}
	}

	private void DestroyXmlImage()
	{
		Destroy(gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
