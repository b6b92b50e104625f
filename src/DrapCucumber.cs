/*
 * A dragged item has to reach two hole targets. The first contact with each target destroys its
 * help object, turns off that target's collider and makes its sprite visible. Once both are done,
 * the item stops and tweens home. Three seconds later the targets are destroyed and a finish sound
 * and optional firework play, then NextItem is activated 1.1 s after that.
 */
using UnityEngine;

/// <summary>
/// Listens when dragging cucumber close to holes.
/// </summary>
public class DrapCucumber : MonoBehaviour {

	public Collider2D TargetEye1;
    public Collider2D TargetEye2;

	public GameObject effFirework;
	public Transform TransformEff; 
    public ActiveToPlay NextItem;
    
    private DrapItem drap;
    public GameObject Help1;
    public GameObject Help2;

    private bool DoneAction1 = false;
    private bool DoneAction2 = false;

	void Start()
	{
        drap = GetComponent<DrapItem>();
	}
	
	void Update () {
	    
	}

	/// <summary>
	/// Checks if it's reach holes.
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.Equals(TargetEye1))
        {
            Destroy(Help1.gameObject);
            // Turning off the target's collider stops further trigger calls from it, so each
            // target is counted only once.
            TargetEye1.enabled = false;
            TargetEye1.GetComponent<SpriteRenderer>().enabled=true;
            DoneAction1 = true;
            Check();
        }
        if (other.Equals(TargetEye2))
        {
            Destroy(Help2.gameObject);
            TargetEye2.enabled = false;
            TargetEye2.GetComponent<SpriteRenderer>().enabled=true;
            DoneAction2 = true;
            Check();
        } 
	}

    void Check()
    {
        // The method gets past this guard only when both flags are set, so the second target
        // reached starts the finish sequence.
        if (!DoneAction1 || !DoneAction2) return;
        drap.StopMove();
        drap.SetPosDefault(false);
        Invoke("FinishDrap", 3);
    }
    void FinishDrap()
    {
        Destroy(TargetEye1.gameObject);
        Destroy(TargetEye2.gameObject);
        if (GameObject.Find("BGScreen") != null)
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
        if (effFirework != null)
        {
            Instantiate(effFirework, TransformEff.position, Quaternion.identity);
        }
        drap.StopMove();
        drap.SetPosDefault(false);
        Invoke("FinishAction", 1.1f);
    }

    void FinishAction()
    {
        NextItem.Active();
    }
}
