/*
 * Drives a Paint component while this object is pressed: OnMouseDown sets MyPaint's start target,
 * brush rectangle and mode, and OnMouseUp sets it back to Default. In Draw mode, completion
 * activates Next at once. In Clear mode, completion clears the paint and, after 1.1 seconds,
 * either moves CurrentGR away and shows NextGr when FinishGr is set, or activates Next. The check
 * flag is true only from press until release or completion, so progress is tested only while the
 * player holds the press.
 */
using UnityEngine;

public class ClearMatla : MonoBehaviour
{
	public enum PaintType
	{
		Draw,
		Clear
	}
	public Paint MyPaint;
	public Transform PositionBegin;
	public ActiveToPlay Next;
	public GameObject Particles;
	public int RectPaint_Width;
	public int RectPaint_Height;
	public PaintType myType;
    public Texture2D TargetTexture;
    public bool FinishGr;
    public GameObject effWater;
    public GameObject CurrentGR, NextGr;
    private bool check;
    public AudioClip audioeff;
    public bool IsLoopSound;
    void Start()
    {

    }

    void Update()
    {
        if (Time.timeScale == 0)
            return;
        if (check)
        {
            // Draw mode finishes when the percentage rises to 99 or more; Clear mode finishes when
            // it falls to 2 or less, so a value of 1.5 in Clear mode completes.
            if (MyPaint.CheckPixel() >= 99.0f && myType == PaintType.Draw)
            {
                if (Particles != null)
                {
                    Instantiate(Particles, transform.position, Quaternion.identity);
                }
				if (GameObject.Find("BGScreen") != null)
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(false);
                check = false;
                Next.Active();

            }
            else if (MyPaint.CheckPixel() <= 2 && myType == PaintType.Clear)
            {
                if (effWater != null)
                    effWater.SetActive(false);
                audio.Stop();

				if (GameObject.Find("BGScreen") != null)
					GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                if (Particles != null)
                {
                    Instantiate(Particles, transform.position, Quaternion.identity);
                }
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(false);
                check = false;
                MyPaint.ClearAll();
                Invoke("CheckFinishMyGr",1.1f);
            }
        }
    }
    void CheckFinishMyGr()
    {
		if(Time.timeScale == 0)
			return;
        if (FinishGr)
        {
            CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
            NextGr.SetActive(true);
        }
        else
	   		Next.Active();
	}
	void OnMouseDown()
	{
		if(Time.timeScale == 0)
			return;
		if(GameObject.Find("BG") != null)
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
		// When this component is disabled, the method returns before touching MyPaint, though the
		// click sound has already played.
		if(!GetComponent<ClearMatla>().enabled)
			return;
		MyPaint.SetTargetBegin(PositionBegin);
        MyPaint.RectPaint_Width = RectPaint_Width;
        MyPaint.RectPaint_Height = RectPaint_Height;
		if(myType == PaintType.Draw)
		{
			MyPaint.myType = Paint.PaintType.Draw;
            MyPaint.TargetTexture = TargetTexture;
		}
		else
			MyPaint.myType = Paint.PaintType.Clear;
        check = true;
        PlayAudioEff();
        if(effWater != null)
        effWater.SetActive(true);
    }
    // audio effecty
    void PlayAudioEff()
    {
        if(Time.timeScale == 0)
            return;
        // The sound plays only when "IsSound" is 0, which is also the value GetInt returns when
        // the key was never set.
        if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            if (audioeff != null)
            {
                audio.clip = audioeff;
                audio.loop = IsLoopSound;
                audio.Play();
            }
        }
    }
    void OnMouseUp()
	{
        audio.Stop();
		if(!GetComponent<ClearMatla>().enabled)
			return;
		MyPaint.myType = Paint.PaintType.Default;
		print(MyPaint.CheckPixel());
        // Clearing the flag on release means progress is tested again only after the next press.
        check = false;
        if (effWater != null)
            effWater.SetActive(false);
    }
}
