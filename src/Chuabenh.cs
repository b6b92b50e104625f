/*
 * Fades the marks named vetdo1 to vetdo5 while they touch this trigger, lowering alpha by 0.03 on
 * each stay; at 0.3 or below, the mark and its matching Helps entry are destroyed. Once any mark
 * was touched and no object tagged "vetdo" remains, Update plays the finish sound and effect and
 * stops the parent DrapItem. After 1.1 seconds it activates NextItem and destroys this object.
 */
using UnityEngine;

public class Chuabenh : MonoBehaviour
{
    public GameObject Parent;
    public GameObject eff;

    public GameObject[] Helps;
    public ActiveToPlay NextItem;
    bool Check;
    void Start()
    {

    }

    void Update()
    {
        if (Time.timeScale == 0)
            return;
        if (Check && GameObject.FindGameObjectWithTag("vetdo") == null)
        {
            if (GameObject.Find("BGScreen") != null)
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            Instantiate(eff);
            Parent.GetComponent<DrapItem>().StopMove();
			Parent.GetComponent<DrapItem>().SetPosDefault(false);
            // Cleared at once, so the completion block runs a single time even though Update keeps
            // running during the 1.1 second wait.
            Check = false;
            Invoke("NextGr", 1.1f);
        }
    }
    void NextGr()
    {
        NextItem.Active();
        NextItem.GetComponent<Animator>().SetInteger("state", 1);
        Destroy(gameObject);
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "vetdo1" || other.gameObject.name == "vetdo2" || other.gameObject.name == "vetdo3" || other.gameObject.name == "vetdo4" || other.gameObject.name == "vetdo5")
        {
            Check = true;
            Color myColor = other.gameObject.GetComponent<SpriteRenderer>().color;
            // Starting from alpha 1.0, it takes 24 stays to reach about 0.28, so each mark
            // disappears after about 24 physics steps of contact.
            myColor = new Color(myColor.r, myColor.g, myColor.b, myColor.a - 0.03f);
            other.gameObject.GetComponent<SpriteRenderer>().color = myColor;
            if (myColor.a <= 0.3f)
            {
                // Helps[0] to Helps[4] pair with vetdo1 to vetdo5; a null entry is skipped, and
                // the mark itself is still destroyed.
                if (other.gameObject.name == "vetdo1" && Helps[0] != null)
                    Destroy(Helps[0]);
                else if (other.gameObject.name == "vetdo2" && Helps[1] != null)
                    Destroy(Helps[1]);
                else if (other.gameObject.name == "vetdo3" && Helps[2] != null)
                    Destroy(Helps[2]);
                else if (other.gameObject.name == "vetdo4" && Helps[3] != null)
                    Destroy(Helps[3]);
                else if (other.gameObject.name == "vetdo5" && Helps[4] != null)
                    Destroy(Helps[4]);
                Destroy(other.gameObject);
            }
        }
    }
}
