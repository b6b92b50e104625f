/*
 * Clicks on this object's collider call, through SendMessage, the method on the same GameObject
 * named by MethodCallback, so one component can serve many buttons. A time scale of 0 acts as a
 * shared lock: the click handler and most scene-loading callbacks return early while it holds, and
 * the dialog callbacks set it back to 1. The PlayGame callbacks store a level as unlocked in
 * PlayerPrefs. They then load either the Loading scene, with the level number stored under
 * "Scene", or the level scene directly, depending on the count from MyAdsManager.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour
{
	/// <summary>
	/// Must match the name of a method on a component of this GameObject; SendMessage with its
	/// default options logs an error when nothing receives it.
	/// </summary>
	public string MethodCallback;
	public GameObject DialogExit;
	public bool ChangeScreen;
	
	void Awake()
	{
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	#region methodCallback
	void CloseDialogExit()
	{
		print("close exit");
		if(DialogExit != null)
		{
			// Restore time and audio before hiding the dialog, as the back key does, or every
			// button stays locked by the time scale check.
			Time.timeScale = 1;
			AudioListener.pause = false;
			DialogExit.SetActive(false);
		}
	}
		
	void QuitGame()
	{
		Time.timeScale = 1;
		Application.Quit();
	}
	#endregion
	
	
	
	void OnMouseUpAsButton()
	{
		// A time scale of 0 marks the exit dialog as open; clicks on buttons underneath are
		// ignored until it is closed, but the dialog's own Quit and Close buttons still work.
		if(Time.timeScale == 0 && MethodCallback != "QuitGame" && MethodCallback != "CloseDialogExit")
			return;
		
		SendMessage(MethodCallback);		
	}
	
	void OnMouseExit()
	{
		// Sets the scale back to 1 on every axis when the pointer leaves, undoing any scaling
		// applied while pressed.
		transform.localScale = new Vector3(1,1,1);
	}
	
	
	void HideBanner()
	{
		
	}
	
	#region Button Callback
	void MoreGame()
	{
		MyAdsManager.ShowMoreGame();
	}
	
	void Home()
	{
		if(Time.timeScale == 0)
			return;
		
		Application.LoadLevel("Home");
	}
	
	void Play()
	{
		if(Time.timeScale == 0)
			return;
		
		Application.LoadLevel("SelectLevel");
	}
	
	void PlayGame1()
	{
		if(Time.timeScale == 0)
			return;
		
		// The unlock is written before the branch, so it is stored on either route; CheckActive
		// reads these same keys to enable level buttons.
		PlayerPrefs.SetInt("UnlockLevel1",1);
		// A count below 4 goes through Loading with "Scene" set to 1, and 4 or more loads Play1
		// directly; for example, a count of 3 loads Loading.
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",1);
			Application.LoadLevel("Loading");
		}
		else 
			Application.LoadLevel("Play1");
	}
	void PlayGame1b()
	{
		if(Time.timeScale == 0)
			return;
		
		Application.LoadLevel("Play1b");
	}
	
	void PlayGame2()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel2",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",2);
			Application.LoadLevel("Loading");
		}
		else
			Application.LoadLevel("Play2");
	}
	
	void PlayGame3()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel3",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",3);
			Application.LoadLevel("Loading");
		}
		else
			Application.LoadLevel("Play3");
	}
	
	void PlayGame4()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel4",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",4);
			Application.LoadLevel("Loading");
		}
		else
			Application.LoadLevel("Play4");
	}
	
	/// <summary>
	/// There is no time-scale check, so this loads Play4 even while the lock holds, and it writes
	/// neither an unlock key nor "Scene".
	/// </summary>
	void ReplayGame4()
	{
		Application.LoadLevel("Play4");
	}
	
	void PlayGame5()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel5",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",5);
			Application.LoadLevel("Loading");
		}
		else 
			Application.LoadLevel("Play5");
	}
	
	void PlayGame6()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel6",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",6);
			Application.LoadLevel("Loading");
		}
		else
			Application.LoadLevel("Play6");
	}

	void PlayGame7()
	{
		if(Time.timeScale == 0)
			return;
		
		PlayerPrefs.SetInt("UnlockLevel7",1);
		if(MyAdsManager.GetNumAdsShow() < 4)
		{
			PlayerPrefs.SetInt("Scene",7);
			Application.LoadLevel("Loading");
		}
		else
			Application.LoadLevel("Play7");
	}
	#endregion
}
