using System;
using UnityEngine;

/// <summary>
/// Cross-promotion banner. isFirst picks mySprite and GooglePlayId; otherwise it uses the End pair.
/// </summary>
public class XmlImage : MonoBehaviour
{
	public SpriteRenderer myXmlImage;

	public bool isFirst;

	private TestConnect Testconnect;

	private LoadXmlImage loadXmlImage;

	private void Awake()
	{
		if (this.isFirst)
		{
			// An object named "LoadAdsApp" with both components must exist in the scene.
			this.loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			this.Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			// Hidden when offline. The sprite is assigned only when Connected.
			if (!this.Testconnect.InternetConnect() || !this.Testconnect.Connected)
			{
				base.gameObject.SetActive(false);
			}
			if (this.Testconnect.Connected)
			{
				// Also hidden when the sprite or the store id is null or empty.
				if (this.loadXmlImage.mySprite == null || this.loadXmlImage.GooglePlayId == string.Empty || this.loadXmlImage.GooglePlayId == null)
				{
					base.gameObject.SetActive(false);
				}
				else
				{
					this.myXmlImage.sprite = this.loadXmlImage.mySprite;
				}
			}
		}
		else
		{
			this.loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			this.Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if (!this.Testconnect.InternetConnect() || !this.Testconnect.Connected)
			{
				base.gameObject.SetActive(false);
			}
			if (this.Testconnect.Connected)
			{
				if (this.loadXmlImage.mySpriteEnd == null || this.loadXmlImage.GooglePlayIdEnd == string.Empty || this.loadXmlImage.GooglePlayIdEnd == null)
				{
					base.gameObject.SetActive(false);
				}
				else
				{
					this.myXmlImage.sprite = this.loadXmlImage.mySpriteEnd;
				}
			}
		}
	}

	private void gotoLink()
	{
		if (this.isFirst)
		{
			if (this.loadXmlImage.mySprite != null || this.loadXmlImage.GooglePlayId != string.Empty || this.loadXmlImage.GooglePlayId != null)
			{
				UnityEngine.Object.Destroy(base.gameObject);
				Application.OpenURL("market://details?id=" + this.loadXmlImage.GooglePlayId);
			}
		}
		else if (this.loadXmlImage.mySpriteEnd != null || this.loadXmlImage.GooglePlayIdEnd != string.Empty || this.loadXmlImage.GooglePlayIdEnd != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			Application.OpenURL("market://details?id=" + this.loadXmlImage.GooglePlayIdEnd);
		}
	}

	private void DestroyXmlImage()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
