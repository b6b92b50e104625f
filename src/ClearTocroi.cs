/*
 * While Target overlaps this trigger, its animator state is set to 1 and its alpha drops by 0.002
 * on each stay. At 0.3 or below, it is destroyed, the effects play and this object's DrapItem
 * stops. After 1.1 seconds, CurrentGR moves away and NextGr is shown.
 */
using UnityEngine;

public class ClearTocroi : MonoBehaviour
{
    public Collider2D Target;
    public GameObject eff;
    public GameObject CurrentGR, NextGr;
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
            Target.GetComponent<Animator>().SetInteger("state", 1);
            Color myColor = other.GetComponent<SpriteRenderer>().color;
            // Starting from alpha 1.0, it takes about 350 stays of contact to reach the 0.3 limit.
            myColor = new Color(myColor.r, myColor.g, myColor.b, myColor.a - 0.002f);
            other.GetComponent<SpriteRenderer>().color = myColor;
            if (myColor.a <= 0.3f)
            {

                if (GameObject.Find("BGScreen") != null)
                    GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                Destroy(other.gameObject);
                Instantiate(eff);
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(false);
                Invoke("Next", 1.1f);
            }
        }

    }
    void Next()
    {
         CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
         NextGr.SetActive(true);
    }
}
