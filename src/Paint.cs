/*
 * Paints onto or erases a sprite's own texture under a point that follows TargetBegin, or the
 * mouse when TargetBegin is unset. Awake counts the pixels whose four channels are all above zero
 * as a baseline. Each frame, by myType, Draw copies TargetTexture pixels into a rectangle and
 * Clear zeroes their alpha. CheckPixel gives the current count as a percentage of the baseline.
 * The texture must be readable, and any other sprite sharing it shows the edits too.
 */
using UnityEngine;

public class Paint : MonoBehaviour {


	public enum PaintType{
		Draw,
		Clear,
		Default
	}

	public PaintType myType = PaintType.Default;



	public bool ClearAwake;
	public Texture2D TargetTexture;

	Texture2D texture;

	public int RectPaint_Width;
	public int RectPaint_Height;
	public int CountPixels;

	Transform TargetBegin;

	public void SetTargetBegin(Transform T){
		TargetBegin = T;
	}

	public void SetTargetTexture(Texture2D T){
		TargetTexture = T;
	}
	void Awake(){

		texture = GetComponent<SpriteRenderer>().sprite.texture;

		Color[] colors = texture.GetPixels();
		for(int i = 0;i < colors.Length;i++){
			if(colors[i].r > 0 && colors[i].g > 0 && colors[i].b > 0 && colors[i].a > 0){
				CountPixels++;
			}
		}

	}

	void Start () {

		if (ClearAwake) {
			ClearAll ();
		}

	}

public void ClearAll(){
	 
		Color[] colors = texture.GetPixels();
		for(int i = 0;i < colors.Length;i++){
				colors[i] = new Color(colors[i].r,colors[i].g,colors[i].b,0);
		}
		texture.SetPixels(colors);
		texture.Apply();

		renderer.material.mainTexture = texture;
	}

	public void FillAll(){
		
	}

	public float CheckPixel(){
		int Count = 0;
		Color[] colors = texture.GetPixels();
		for(int i = 0;i < colors.Length;i++){
			if(colors[i].r > 0 && colors[i].g > 0 && colors[i].b > 0 && colors[i].a > 0){
				Count++;
			}
		}
		// With a baseline of 2000 and 500 matching pixels now, this returns 25. Painting more
		// matching pixels than the baseline returns over 100.
		return Count*100f/CountPixels;
	}

	void Update () {

		if (Time.timeScale == 0) {
			return;
		}



		switch (myType) {
		case PaintType.Clear:
			ClearTexure (TargetBegin);
			break;
		case PaintType.Draw:
			PaintTexture (TargetBegin);
			break;
		}

	}


	public void PaintTexture (Transform Target){
		
		Vector3 worldPoint = Vector3.zero;
		 

		if (Target == null) {
			worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} else {
			worldPoint = Target.transform.position;
		}
		 

		worldPoint -= transform.position;

		// Assumes 100 pixels per world unit and a centred pivot: a point 1.2 units right of centre
		// on a 512-wide texture gives 120 + 256 = 376.
		int realX = (int)(worldPoint.x * 100) + (texture.width / 2);
		int realY = (int)(worldPoint.y * 100) + (texture.height / 2);



		// Because of integer halving, the rectangle runs from centre minus W/2 up to, but not
		// including, centre plus W/2. A width of 21 therefore covers 20 columns.
		for (int i = realX - RectPaint_Width / 2; i < realX + RectPaint_Width / 2; i++) {

			for (int j = realY - RectPaint_Height / 2; j < realY + RectPaint_Height / 2; j++) {

				Color col = TargetTexture.GetPixel (i, j);
				texture.SetPixel (i, j, col);

			}
		}

		texture.Apply();

		renderer.material.mainTexture = texture;
	}

	void ClearTexure(Transform Target){
		
		Vector3 worldPoint = Vector3.zero;
		
		
		if (Target == null) {
			worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		} else {
			worldPoint = Target.transform.position;
		}
		
		 
		
		worldPoint -= transform.position;
		
		int realX = (int)(worldPoint.x * 100) + (texture.width / 2);
		int realY = (int)(worldPoint.y * 100) + (texture.height / 2);

		 
		for (int i = realX - RectPaint_Width / 2; i < realX + RectPaint_Width / 2; i++) {
			
			for (int j = realY - RectPaint_Height / 2; j < realY + RectPaint_Height / 2; j++) {
				
				Color col = texture.GetPixel (i, j);
				col = new Color (col.r, col.g, col.b, 0);

				texture.SetPixel (i, j, col);
				
			}
		}
		
		texture.Apply();
		
		renderer.material.mainTexture = texture;
	}



}
