/*
 * Enables a level button's collider when its level is stored as unlocked or is level 1, and when
 * an animation ends it picks which button animates next.
 */
using UnityEngine;

public class CheckActive : MonoBehaviour
{
    public int level;
    public Animator ani_BT1, ani_BTNext;
    void Awake()
    {
        if (PlayerPrefs.GetInt("UnlockLevel" + level) == 1 || level == 1)
        {
            collider2D.enabled = true;
        }
    }

	void FinishAnimation()
	{
		if(Time.timeScale == 0)
			return;
		
		GetComponent<Animator>().SetInteger("state", 1);			
		// The next button animates only if its collider was enabled, meaning its level is
		// unlocked; otherwise ani_BT1 does.
		if(ani_BTNext.gameObject.collider2D.enabled == true)
		{
			print("next");
			ani_BTNext.enabled = true;
			ani_BTNext.SetInteger("state", 0);	
		}
		else
		{
			print("reload");
			ani_BT1.SetInteger("state", 0);		
		}
	}
}
