/*
 * When the dragged item touches FaceTarget, it turns off its own collider, stops dragging, snaps
 * to PosFixToRunAnimation and sets the animator's state to 1. Show1 to Show4 each reveal one
 * Bubble entry with a sound, and Show4 needs at least four entries. CreatEffDoneAction plays the
 * finish sound and spawns Particles at the target. FinishAnimation restores sorting orders and
 * activates NextItem.
 */
using UnityEngine;

public class DrapHopKem : MonoBehaviour {

	public Collider2D FaceTarget;
	public Vector3 PosFixToRunAnimation;
	public GameObject[] Bubble;
    public ActiveToPlay NextItem;
    public GameObject Particles;
	
	private DrapItem myDrap;
	private Transform myTransform;
	private Animator animator;
    private Collider2D myColl;

    public AudioClip audioeff;

	void Awake()
	{
		myDrap=GetComponent<DrapItem>();
		myTransform=GetComponent<Transform>();
		animator=GetComponent<Animator>();
        myColl = GetComponent<Collider2D>();
	}

	void Start()
	{

	}

	void Update () {
       
	}

    void Show1()
    {
        Bubble[0].SetActive(true);
        PlayAudioEff();
    }

    void Show2()
    {
        Bubble[1].SetActive(true);
        PlayAudioEff();
    }

    void Show3()
    {
        Bubble[2].SetActive(true);
        PlayAudioEff();
    }

    void Show4()
    {
        Bubble[3].SetActive(true);
        PlayAudioEff();
    }

	void FinishAnimation()
    {
        //restore layer when back if you need
        myDrap.BackupLayer();
		NextItem.Active();
	}

    public void PlayAudioEff()
    {
        // The clip plays once, and only when the IsSound preference is 0 and a clip is assigned.
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
        {
            audio.clip = audioeff;
            audio.volume = 1;
            audio.loop = false;
            audio.Play();
        }
    }

    void CreatEffDoneAction()
    {
        if (GameObject.Find("BGScreen") != null)
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
        Instantiate(Particles, FaceTarget.transform.position, Quaternion.identity);
    }

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.Equals(FaceTarget)){
            // The own collider is turned off first so this trigger cannot start the animation a
            // second time.
            myColl.enabled = false;
            myDrap.StopMove();
			myTransform.position=PosFixToRunAnimation;
			animator.SetInteger("state",1);
		}
	}
}
