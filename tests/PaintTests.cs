/*
 * Checks the painting mask and the photo feature. ClearMatla brushes draw a target texture into a
 * Paint mask and clear it again, checked through CheckPixel's percentage and the hand-over to the
 * next group. Capture, SaveImg and CloseCapture render the main camera into a frame, write it as a
 * PNG and close it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class PaintTests : World
{
	static Texture2D Filled(int width, int height, Color color)
	{
		Texture2D texture = new Texture2D(width, height);
		texture.SetPixels(Enumerable.Repeat(color, width * height).ToArray());
		return texture;
	}

	static ClearMatla Brush(float x, float y, Paint paint, ClearMatla.PaintType type)
	{
		ClearMatla brush = Tool<ClearMatla>(x, y);
		brush.gameObject.AddComponent<AudioSource>();
		brush.MyPaint = paint;
		brush.PositionBegin = brush.transform;
		brush.RectPaint_Width = brush.RectPaint_Height = 60;
		brush.myType = type;
		return brush;
	}

	// Rubs the brush over the four quarters of the 1 x 1 mask at (2, 0).
	static void Rub(ClearMatla brush)
	{
		Grab(brush.transform.position.x, brush.transform.position.y);
		// Each point is the centre of one quarter of the mask, 2 ± 0.25 on x and 0 ± 0.25 on y,
		// and each drag lasts one frame time.
		foreach ((float x, float y) in new[] { (1.75f, -0.25f), (2.25f, -0.25f), (1.75f, 0.25f), (2.25f, 0.25f) })
			Drag(x, y, Engine.FrameTime);
		Engine.Frame();
		Drop();
	}

	[Fact]
	public void MaskDrawsToNinetyNinePercentThenClearsAndMovesTheGroupOn()
	{
		Stage();
		GameObject mask = Obj("Mask", 2, 0);
		mask.AddComponent<SpriteRenderer>().sprite = Sprite.Create(Filled(100, 100, Color.white), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
		Paint paint = mask.AddComponent<Paint>();
		// ClearAwake empties the white mask on waking, so CheckPixel reads 0 before any rubbing.
		paint.ClearAwake = true;
		ClearMatla draw = Brush(-2, 1, paint, ClearMatla.PaintType.Draw);
		draw.TargetTexture = Filled(100, 100, new Color(0.2f, 0.8f, 0.4f, 1));
		ClearMatla clear = Brush(-2, -1, paint, ClearMatla.PaintType.Clear);
		draw.Next = clear.gameObject.AddComponent<ActiveToPlay>();
		clear.FinishGr = true;
		clear.effWater = Obj("Water");
		clear.CurrentGR = Obj("Group");
		clear.CurrentGR.AddComponent<TweenManager>();
		clear.NextGr = Obj("NextGroup");
		Show(mask, draw.gameObject, clear.CurrentGR);
		Engine.Frame();
		Assert.Equal(0, paint.CheckPixel());

		Rub(draw);
		Assert.True(paint.CheckPixel() >= 99);
		// Drawn pixels come from TargetTexture, and the sprite's texture is also the renderer's
		// material texture.
		Assert.Equal(draw.TargetTexture.GetPixel(50, 50), mask.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(50, 50));
		Assert.Same(mask.GetComponent<SpriteRenderer>().sprite.texture, mask.renderer.material.mainTexture);
		AssertActive(draw.Next);

		Rub(clear);
		// Clearing brings the mask back to 0 and turns the water off. The next group appears
		// between 1 and 1.1 s, and Group is destroyed a second later.
		Assert.Equal(0, paint.CheckPixel());
		Assert.False(clear.effWater.activeSelf);
		Engine.Run(1.1f);
		Assert.True(clear.NextGr.activeSelf);
		Engine.Run(1);
		Assert.Null(GameObject.Find("Group"));
	}

	[Fact]
	public void PhotoRendersTheCameraIntoTheFrameSavesItAsAPngAndCloses()
	{
		Stage();
		Camera.main.backgroundColor = new Color(0, 0, 1, 1);
		GameObject model = Obj("Model", 0.5f, 0), frame = Obj("Khunghinh"), buttons = Obj("GrBT");
		model.AddComponent<SpriteRenderer>().sprite = Sprite.Create(Filled(20, 20, new Color(1, 0, 0, 1)), new Rect(0, 0, 20, 20), new Vector2(0.5f, 0.5f));
		GameObject shot = Obj("Capture", -4, -2, 1), save = Obj("Save", -2, -2, 1), close = Obj("Close", 0, -2, 1);
		Capture capture = shot.AddComponent<Capture>();
		capture.camera = Camera.main;
		capture.renderTexture = new RenderTexture(200, 120, 24);
		capture.imgKhunghinh = frame.AddComponent<SpriteRenderer>();
		capture.Khunghinh = frame;
		capture.GrBT = buttons;
		SaveImg saveImg = save.AddComponent<SaveImg>();
		saveImg.cap = capture;
		saveImg.Khunghih = frame;
		save.AddComponent<ButtonControl>().MethodCallback = "Save";
		CloseCapture closeCapture = close.AddComponent<CloseCapture>();
		closeCapture.gr = frame;
		closeCapture.gr_button = buttons;
		close.AddComponent<ButtonControl>().MethodCallback = "CloseCap";
		Show(model, buttons, shot, save, close);

		Click(-4, -2);
		Texture2D photo = capture.imgKhunghinh.sprite.texture;
		Assert.Equal((200, 120), (photo.width, photo.height));
		// Pixel (150, 60) lies on the red model and (10, 10) on the blue background of the 200 by
		// 120 render.
		Assert.Equal(new Color(1, 0, 0, 1), photo.GetPixel(150, 60));
		Assert.Equal(new Color(0, 0, 1, 1), photo.GetPixel(10, 10));
		Assert.True(frame.activeSelf);
		Assert.False(buttons.activeSelf);
		// After rendering, Capture leaves the camera with no target texture.
		Assert.Null(capture.camera.targetTexture);

		Click(0, -2);
		Assert.False(frame.activeSelf);
		Assert.True(buttons.activeSelf);

		Directory.CreateDirectory("/mnt/sdcard");
		// Listing the folder before and after isolates the one file this save writes.
		string[] before = Directory.GetFiles("/mnt/sdcard");
		Click(-4, -2);
		Click(-2, -2);
		Assert.False(frame.activeSelf);
		Assert.True(buttons.activeSelf);
		string saved = Assert.Single(Directory.GetFiles("/mnt/sdcard").Except(before));
		// The device's storage takes no colon in a file name.
		Assert.DoesNotContain(":", Path.GetFileName(saved));
		Texture2D png = new Texture2D(1, 1);
		png.LoadImage(File.ReadAllBytes(saved));
		File.Delete(saved);
		// The PNG read back has exactly the pixels of the captured photo.
		Assert.Equal(capture.imgKhunghinh.sprite.texture.GetPixels(), png.GetPixels());
	}
}
