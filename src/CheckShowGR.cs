/*
 * Show hides each object in gr_disactive before showing gr_active, so gr_active ends up active
 * even if it is listed in both.
 */
using UnityEngine;

public class CheckShowGR : MonoBehaviour {
	public GameObject gr_active;
	public GameObject[] gr_disactive;
	
	
	public void Show()
	{
		foreach(GameObject go in gr_disactive)
		{
			go.SetActive(false);
		}
		
		gr_active.SetActive(true);
	}
}
