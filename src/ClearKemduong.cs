/*
 * Fades an object named "Kemduongmat" by 0.02 alpha on each trigger stay and destroys it at zero.
 * Once one was touched and no object tagged "Kemduongmat" remains, Update plays the effects, stops
 * drap and shows the water group. After 1.1 seconds it activates NextItem and rewires that
 * object's ClearWater: Check is reset to false and its NextItem becomes Activelater.
 */
using UnityEngine;

public class ClearKemduong : MonoBehaviour
{
    public GameObject eff;
    public Transform TransformEff;
    public DrapItem drap;
    public GameObject NextItem;
    public ActiveToPlay Activelater;
    public GameObject Gr_watereff;
    bool Check;
    void Start()
    {

    }

    void Update()
    {
        if (Time.timeScale == 0)
            return;
        if (Check && GameObject.FindGameObjectsWithTag("Kemduongmat").Length == 0)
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
        NextItem.GetComponent<ActiveToPlay>().Active();
        NextItem.GetComponent<ClearWater>().Check = false;
        NextItem.GetComponent<ClearWater>().NextItem = Activelater;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "Kemduongmat")
        {
            Check = true;
            Color myColor = other.GetComponent<SpriteRenderer>().color;
            // Starting from alpha 1.0, it takes about 50 stays to reach zero; float rounding may
            // need one more.
            myColor = new Color(myColor.r, myColor.g, myColor.b, myColor.a - 0.02f);
            other.GetComponent<SpriteRenderer>().color = myColor;
            if (myColor.a <= 0)
            {
                Destroy(other.gameObject);
            }
        }

    }
}
