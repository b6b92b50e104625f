/*
 * While Target overlaps this trigger, its alpha drops by 0.005 on each stay. At 0.3 or below,
 * Target is destroyed, the effects play and the parent DrapItem stops. One second later,
 * NextItem's animator state is set to 1 and NextItem is activated. Starting from alpha 1.0, this
 * takes about 140 stays.
 */
using UnityEngine;

public class ClearTannhan : MonoBehaviour
{
    public Collider2D Target;
    public DrapItem Parent;
    public ActiveToPlay NextItem;
    public GameObject eff;
    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D other)
    {
		if(Time.timeScale == 0)
			return;
        if (other.Equals(Target))
        {
            Color myColor = other.GetComponent<SpriteRenderer>().color;
            myColor = new Color(myColor.r, myColor.g, myColor.b, myColor.a - 0.005f);
            other.GetComponent<SpriteRenderer>().color = myColor;
            if (myColor.a <= 0.3f)
            {
                if (GameObject.Find("BGScreen") != null)
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                Destroy(other.gameObject);
                Instantiate(eff);
                Parent.StopMove();
				Parent.SetPosDefault(false);
                Invoke("Next",1);
            }
        }
    }
    void Next()
    {
        NextItem.GetComponent<Animator>().SetInteger("state", 1);
        NextItem.Active();
    }
}
