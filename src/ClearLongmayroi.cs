/*
 * Removes objects named nameClear as they touch this trigger and spawns effLongmayroi here for
 * each one. Creat stays true until ActiveCreat runs 1 second later, so at most one object is
 * removed per second. Once any was removed and no object with that name is found, Update plays the
 * finish effects, stops drap and activates NextItem 1.1 seconds later.
 */
using UnityEngine;

public class ClearLongmayroi : MonoBehaviour
{
    public string nameClear;
    public ActiveToPlay NextItem;
    public GameObject eff;
    public Transform TransformEff;
    public DrapItem drap;
    bool Check;
    public GameObject effLongmayroi;
    bool Creat;
    void Start()
    {

    }

    void Update()
    {
        if (Time.timeScale == 0)
            return;
        // GameObject.Find sees only active objects, so inactive ones with this name do not hold
        // back completion.
        if (Check && GameObject.Find(nameClear) == null)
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
            Invoke("NextGroup", 1.1f);
        }
    }

    void NextGroup()
    {
        NextItem.Active();

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == nameClear)
        {

        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == nameClear && Creat == false)
        {
            Check = true;
            Creat = true;
            Invoke("ActiveCreat", 1.0f);
            Instantiate(effLongmayroi, transform.position, Quaternion.Euler(Vector3.zero));
            Destroy(other.gameObject);
        }
    }
    void ActiveCreat()
    {
        Creat = false;
    }
}
