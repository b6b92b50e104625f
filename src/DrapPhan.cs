/*
 * While this item overlaps Target, effPhan is shown and timeTmp adds frame time. Leaving hides the
 * effect but keeps the timer, so separate visits add up. At 5 seconds the item stops, tweens home
 * and ControlFinish.Finish runs.
 */
using UnityEngine;

/// <summary>
/// Listen when drap bowl into body and creat water effect.
/// </summary>
public class DrapPhan : MonoBehaviour {

    public Collider2D Target;
    public FinishScreen ControlFinish;
    public GameObject effPhan;
    private float timeTmp=0;

	void Start()
	{

	}
	
	void Update () {
	    
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            timeTmp += Time.deltaTime;
            effPhan.SetActive(true);
            if (timeTmp >= 5)
            {
                effPhan.SetActive(false);
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(false);      
                ControlFinish.Finish();
            }
                
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.Equals(Target))
        {
            effPhan.SetActive(false);
        }
    }
}
