/*
 * Fades objects tagged "Kemduongthe" by 0.02 alpha on each trigger stay. At zero it destroys the
 * matching hint in Help and then the object itself. Once one was touched and none with the tag
 * remain, Update plays the effects, stops drap and shows the water group, and 1.1 seconds later it
 * prepares NextItem.
 */
using UnityEngine;

public class ClearKemduongthe : MonoBehaviour
{
    public GameObject eff;
    public Transform TransformEff;
    public DrapItem drap;
    public GameObject[] Help;
    public GameObject NextItem;
    public ActiveToPlay Activelater;
    public GameObject Gr_watereff;
    bool Check;

    void Start()
    {

    }

    void Update()
    {
		if(Time.timeScale == 0)
			return;
        if (Check && GameObject.FindGameObjectsWithTag("Kemduongthe").Length == 0)
        {
            if (GameObject.Find("BGScreen") != null)
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Check = false;
            if (eff != null)
            {
                Instantiate(eff, TransformEff.position, Quaternion.identity);
            }
            drap.StopMove();
            drap.SetPosDefault(false);
            Gr_watereff.SetActive(true);
            Invoke("NextGroup", 1.1f);
        }
    }

    void NextGroup()
    {
        // Empties the first Help2 slot of the next item's DrapItem, activates that item, and
        // points its ClearWater at Activelater with Check reset.
        NextItem.GetComponent<DrapItem>().Help2[0] = null;
        NextItem.GetComponent<ActiveToPlay>().Active();
        NextItem.GetComponent<ClearWater>().Check = false;
        NextItem.GetComponent<ClearWater>().NextItem = Activelater;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Kemduongthe")
        {            
            Check = true;
            Color myColor = other.GetComponent<SpriteRenderer>().color;
            myColor = new Color(myColor.r, myColor.g, myColor.b, myColor.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = myColor;
            if (myColor.a <= 0)
            {
                // The names Kemduongthe1 to Kemduongthe3 pair with Help[0] to Help[2]; for
                // example, Kemduongthe2 destroys Help[1], and any other name destroys no hint.
                for (int i = 1; i <= 3; ++i)
                {
                    if (other.gameObject.name == "Kemduongthe" + i)
                        Destroy(Help[i - 1].gameObject);
                }
                Destroy(other.gameObject);
            }
        }

    }
}
