using UnityEngine;

/// <summary>
/// Creat firefly effect when player drags firefly near placeholder.
/// </summary>
public class CreatEffLongmay : MonoBehaviour {

	public GameObject effParticles;// effect to show when creat firefly
	public ActiveToPlay NextItem;// the next item to deactive or active
	public GameObject eff;// the effect to show when finish current item
	public GameObject Parent;
    private bool Creat;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if (Time.timeScale==0)return;
		//if no firefly is left
		if(GameObject.Find("Longmayroi")==null)
		{
            // Find only sees active objects. The finish runs once, because the Destroy at the end
            // removes this component. BGScreen must exist here.
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault(false);
			Instantiate(eff);
			NextItem.Active();
			Destroy(gameObject);
            

		}
	}

	void OnMouseUp()
	{
        // A release is ignored once the collider is off.
        if (!collider2D.enabled) return;
		//if no firefly is left
		if(GameObject.Find("Longmayroi")==null)
		{
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault(false);
			Instantiate(eff);
			NextItem.Active();
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Get rid of detected firefly flew near.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other)
	{
		// The name is checked before the pause check, so unrelated contacts return early.
		if(other.gameObject.name=="Longmayroi"){
			if (Time.timeScale==0)return;
			Destroy(other.gameObject);
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (Time.timeScale==0)return;
		// Creat limits particle spawns to one per second while a longmay stays inside the trigger.
		if(other.tag=="longmay" && !Creat){
			Creat=true;
			Invoke("ActiveCreat",1.0f);//fly only 1s
			// creat effect
			Instantiate(effParticles,transform.position,Quaternion.Euler(Vector3.zero));
		}
	}

	void ActiveCreat(){
		Creat=false;
	}
}
