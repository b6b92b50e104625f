using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Use "HO Tween" to drag/move items to the right position.
/// If you want run any animation when the item is moving.Use "SetStateAnimationWhenDrap" with variables "StateAnimationWhenDrap"
/// And if you want return previous animation when done drap please update newer animation in "StateAniDefault" .For example: your "Idle" is state 0,
/// and have to change to state 1 when you drap, after your new animation state 1 run completed, don't forget set newer animation to "StateAniDefault",
/// because when stop drag your item , the "StateAniDefault" will be set again into this item.
/// </summary>
public class DrapItem : MonoBehaviour {

	public TypeAction typeAction;// the type of drag
	public int StateAniDefault = 0;
	public GameObject Help1;// the help to show when begin show this item
    public GameObject[] Help2;// the help to show when drag item
	
    public bool SetStateAnimationWhenDrap = false;
    public int StateAnimationWhenDrap = 0;

	private Animator animator;
	private Vector3 positionDefault;
	public Vector3 positionDefaultToUse;
	public int layerDrap;
	private int layerDefault;
	public GameObject[] OJChild;
	public GameObject Shadow;
	private bool moving;
	private bool layerRaised;

	void Awake()
	{
		animator=GetComponent<Animator>();
		positionDefault=transform.position;
		if(renderer!=null){
			// Base sorting order, which BackupLayer restores absolutely.
			layerDefault=renderer.sortingOrder;
		}
	}

	void Update () {
		if (Time.timeScale==0)return;
        if (Input.GetMouseButtonDown(0))
        {
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (collider2D.OverlapPoint (new Vector2 (pos.x, pos.y))) {
                if (Help1 != null)
                    Help1.SetActive(false);
                foreach (GameObject gr in Help2)
                {
                    if(gr!=null)
                        gr.SetActive(true);
                } 
				if(GameObject.Find("BG")!=null)
					GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
                if (SetStateAnimationWhenDrap)
                {
                    animator.SetInteger("state", StateAnimationWhenDrap);
                }
				if(typeAction==TypeAction.Drap){
					if(Shadow!=null)
						Shadow.SetActive(false);
					moving=true;
					if(renderer!=null){
						// The item and each OJChild are raised by layerDrap so they draw above the
						// scene while dragged. layerRaised records that the children must be
						// lowered later.
						renderer.sortingOrder+=layerDrap;
					}
					foreach(GameObject OJ in  OJChild){
						if(OJ!=null){
							OJ.renderer.sortingOrder+=layerDrap;
						}
					}
					layerRaised=true;
				}
			}
        }

        if (moving)
        {
            Vector3 posMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the original z so only x and y follow the pointer.
            transform.position = new Vector3(posMouse.x, posMouse.y, transform.position.z);
        }

        if (Input.GetMouseButtonUp(0)&& moving) {
			moving=false;
			RestorePosition();
		}
	}

	public void RestorePosition()
    {
		RestorePostionToUse();
		// The collider stays off during the 1 s return tween so the item cannot be grabbed or
		// trigger anything. FinishBack turns it back on.
		collider2D.enabled = false;
	}

	void RestorePostionToUse(){
		TweenParms parms = new TweenParms();
		// positionDefaultToUse is a local position, while the drag sets the world position.
		parms.Prop("localPosition", positionDefaultToUse);
		HOTween.To(transform, 1f, parms);
		// The delay matches the 1 s tween, so FinishBack runs once the item has arrived.
		Invoke("FinishBack",1);
	}

	void FinishBack(){
		collider2D.enabled = true;
        // Skips restoring hints, shadow and layers if a new drag has already begun.
        if (!moving)
        {
            if (Shadow != null)
                Shadow.SetActive(true);

            BackupHelp();
            BackupLayer();
        }
	}

	/// <summary>
	/// Backups the help if you type it
	/// </summary>
	void BackupHelp(){
		if(typeAction==TypeAction.Drap){
			if(Help1!=null)
				Help1.SetActive(true);
			foreach(GameObject Help in Help2){
				if(Help!=null)
					Help.SetActive(false);
			}
            if (SetStateAnimationWhenDrap)
            {
                this.GetComponent<Animator>().SetInteger("state", StateAniDefault);
            }
		}
	}
	public void BackupLayer()
    {
		if(renderer!=null){
			renderer.sortingOrder=layerDefault;
		}
		// The parent is reset to its stored order. The children were raised relatively, so they
		// are lowered only once per raise to avoid drifting on repeated calls.
		if(!layerRaised)return;
		layerRaised=false;
		foreach(GameObject OJ in  OJChild){
			if(OJ!=null){
				OJ.renderer.sortingOrder-=layerDrap;
			}
		}
	}

	public void SetPosDefault(bool activeCollider)
    {
        BackupLayer();
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", positionDefaultToUse);
		HOTween.To(transform, 1f, parms);
		// With false the collider keeps its current state. Callers pair this with StopMove so the
		// item stays locked at home.
		if(activeCollider)
			collider2D.enabled=true;
		if(Shadow!=null)
			Shadow.SetActive(true);
	}
	
	public void StopMove()
    {
		// Ends any drag at once and hides the drag hints. The collider stays off until someone
		// turns it on again.
		collider2D.enabled=false;
		moving=false;
		foreach(GameObject Help in Help2){
			if(Help!=null)
				Help.SetActive(false);
		}
	}
	public enum TypeAction
    {
		Drap, //Drap
	}
}
