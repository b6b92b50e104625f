/*
 * Marks bubbles tagged "bubbleTag" for removal by setting SoapDestroy.IsDestroy while they overlap
 * this trigger, and unmarks them when they leave. Once any bubble was touched and no tagged bubble
 * remains, Update plays the finish effects, stops the parent DrapItem and shows the water effect
 * group. After 1.1 seconds it activates NextItem.
 */
using UnityEngine;

public class ClearBubble : MonoBehaviour
{
    public GameObject eff;
    public Transform TransformEff;
    public DrapItem Parent;
    public GameObject Gr_watereff;
    public ActiveToPlay NextItem;
    public bool Check;
    void Start()
    {

    }

    void Update()
    {
        if (Time.timeScale == 0)
            return;
        if (Check && GameObject.FindGameObjectWithTag("bubbleTag") == null)
        {
            if (GameObject.Find("BGScreen") != null)
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            // Reset before the effects, so this block runs once per round rather than on every
            // frame of the wait.
            Check = false;
            if (eff != null)
            {
                Instantiate(eff, TransformEff.position, Quaternion.identity);
            }
            Parent.StopMove();
            Parent.SetPosDefault(false);
            Gr_watereff.SetActive(true);
            Invoke("NextGroup", 1.1f);
        }
    }

    void NextGroup()
    {
        Parent.StopMove();

        NextItem.Active();

    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "bubbleTag")
        {
            Check = true;
            other.GetComponent<SoapDestroy>().IsDestroy = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject.tag == "bubbleTag")
        {
            other.GetComponent<SoapDestroy>().IsDestroy = false;
        }

    }
}
