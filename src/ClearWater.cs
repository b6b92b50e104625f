using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 	 Clears water when player drags the plunger off.
/// </summary>
public class ClearWater : MonoBehaviour {
	
	public GameObject eff;
	public Transform TransformEff;
	public DrapItem Parent;

	public ActiveToPlay NextItem;

	public bool Check;

	void Start()
	{

	}

	/// <summary>
	/// Detect there is no more watermini left then show the effect and go to the next item.
	/// </summary>
	void Update () {
		// Time is frozen only while the quit dialog is open, so the check waits until play
		// resumes.
		if (Time.timeScale==0)return;
		if(Check)
		{
			if(GameObject.FindGameObjectWithTag("waterMini")==null)
			{
                if (GameObject.Find("BGScreen") != null)
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
				// Cleared before finishing so this sequence runs once, unless a new waterMini
				// contact sets Check again.
				Check=false;
				if(eff!=null){
					Instantiate(eff,TransformEff.position,Quaternion.identity);
				}
				Parent.StopMove();
				Parent.SetPosDefault(false);
				// 1.1 s outlasts the 1 s return tween that SetPosDefault starts.
				Invoke("NextGroup",1.1f);
			}
		}
	}

	void NextGroup(){
		Parent.StopMove();
		NextItem.Active();
	}

    private float timetmp = 0;

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "waterMini" && other.gameObject.activeInHierarchy)
        {
            Check = true;

            //Destruce after 3s
            timetmp += Time.deltaTime;
            // timetmp starts again once a drop is destroyed, so each drop needs its own 3 s.
            if (timetmp >= 3)
            {
                Destroy(other.gameObject);
                timetmp = 0;
            }
        }
    }
}
