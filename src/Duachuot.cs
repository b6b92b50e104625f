/*
 * A brush follows the pointer while its collider is enabled and has to touch two targets. Each hit
 * reveals that target's sprite, disables it, snaps the brush back to its start position and turns
 * its collider off. Releasing the mouse also snaps it back. When both FinishAction flags are set,
 * box's collider is destroyed and a finish sound and firework play. Three seconds later the
 * targets are destroyed, CurrentGr is moved away, NextGr is shown and the brush destroys itself.
 */
using UnityEngine;

/// <summary>
/// Brush detection when 2 legs was cleaned.
/// </summary>
public class Duachuot : MonoBehaviour {
	
	public GameObject HelpBegin;
	public GameObject HelpEnd1;
	public GameObject HelpEnd2;
    private Vector3 positionDefaultToUse;

	public Collider2D Target1;
	public Collider2D Target2;
	public bool FinishAction1=false;
	public bool FinishAction2=false;
	public GameObject firework;
	public GameObject CurrentGr;
	public GameObject NextGr;
	public Collider2D box;

    void Awake()
    {
        // The start position is taken in Awake, and the brush returns to it after every release or
        // target hit.
        positionDefaultToUse = transform.position;
    }

    void Start()
    {

    }
    void OnMouseUp()
    {
        if (!collider2D.enabled) return;
        transform.position = positionDefaultToUse;
        if (HelpEnd1 != null)
            HelpEnd1.SetActive(false);
        if (HelpEnd2 != null)
            HelpEnd2.SetActive(false);
        if (!FinishAction1 || !FinishAction2)
        {
            if (HelpBegin != null)
                HelpBegin.SetActive(true);

            collider2D.enabled = false;
        }
    }

    void Update()
    {
        if (Time.timeScale == 0) return;
        // While the collider is enabled the brush tracks the pointer every frame, pressed or not,
        // so turning the collider off is what ends the following.
        if (collider2D.enabled)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (collider2D.OverlapPoint(new Vector2(pos.x, pos.y)))
            {
                if (HelpBegin != null)
                    HelpBegin.SetActive(false);
                if(HelpEnd1!=null)
                    HelpEnd1.SetActive(true);
                if(HelpEnd2!=null)
                    HelpEnd2.SetActive(true);
            }
			transform.position = new Vector3 (pos.x,pos.y,transform.position.z);
		}
	}
    
	void OnTriggerEnter2D(Collider2D other)
	{
        if (Time.timeScale == 0) return;
		if(other.Equals(Target1)){
			Target1.enabled=false;
			Target1.GetComponent<SpriteRenderer>().enabled=true;
			transform.position=positionDefaultToUse;
            collider2D.enabled = false;
			if(HelpEnd1!=null)
				Destroy(HelpEnd1);
			FinishAction1=true;
			FinishItem();
			if(HelpEnd1!=null)
				HelpEnd1.SetActive(false);
			if(HelpEnd2!=null)
				HelpEnd2.SetActive(false);
		}
		else if(other.Equals(Target2)){
			Target2.enabled=false;
			Target2.GetComponent<SpriteRenderer>().enabled=true;
			transform.position=positionDefaultToUse;
            this.collider2D.enabled = false;
			if(HelpEnd2!=null)
				Destroy(HelpEnd2);
			FinishAction2=true;
			FinishItem();
			if(HelpEnd1!=null)
				HelpEnd1.SetActive(false);
			if(HelpEnd2!=null)
				HelpEnd2.SetActive(false);
		}
	}

	void FinishItem()
    {
        if (Time.timeScale == 0) return;
        // The first target hit takes this branch and shows the start help again. The second hit
        // completes the pair.
        if (!FinishAction1 || !FinishAction2)
        {
            if (HelpBegin != null)
                HelpBegin.SetActive(true);

            collider2D.enabled = false;
        }
        else
        {
            Destroy(box.collider2D);
            if (GameObject.Find("BGScreen") != null)
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Instantiate(firework);
            Invoke("NextGroup", 3);
        }
	}

	void NextGroup()
    {
        if (Time.timeScale == 0) return;

        if (Target1.gameObject != null)
            Destroy(Target1.gameObject);
        if (Target2.gameObject != null)
		    Destroy(Target2.gameObject);

		CurrentGr.GetComponent<TweenManager>().MoveToNewPosition(true);
		NextGr.SetActive(true);
		Destroy(this.gameObject);
	}
}
