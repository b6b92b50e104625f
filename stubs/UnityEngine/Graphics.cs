// Stand-in for Unity's 2D graphics (UnityEngine): an orthographic camera, sprite renderers, pixel
// textures with PNG through BigGustave, and a plain renderer that copies sprites into a texture.
using System;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public Color backgroundColor = new Color(0, 0, 0, 1);
		float? aspectSet;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public float aspect { get => aspectSet ?? (float)Screen.width / Screen.height; set => aspectSet = value; }

		// Maps the screen's pixels onto the view round the camera, orthographicSize units half high.
		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(
				at.x + (point.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				at.y + (point.y / Screen.height - 0.5f) * 2 * orthographicSize,
				at.z + point.z);
		}

		// Fills targetTexture with backgroundColor, then blends in each visible sprite in sorting
		// order, 100 pixels a unit round the camera.
		public void Render()
		{
			Texture target = targetTexture;
			Color[] pixels = target.pixels;
			Array.Fill(pixels, backgroundColor);
			Vector3 at = transform.position;
			foreach (SpriteRenderer r in Engine.Live().SelectMany(g => g.components.OfType<SpriteRenderer>())
				.Where(r => r.enabled && r.sprite != null).OrderBy(r => r.sortingOrder).ToList())
			{
				Texture2D source = r.sprite.texture;
				int left = (int)Math.Round((r.transform.position.x - at.x) * 100) + target.width / 2 - source.width / 2;
				int bottom = (int)Math.Round((r.transform.position.y - at.y) * 100) + target.height / 2 - source.height / 2;
				for (int y = 0; y < source.height; y++)
					for (int x = 0; x < source.width; x++)
					{
						int tx = left + x, ty = bottom + y;
						if (tx < 0 || ty < 0 || tx >= target.width || ty >= target.height)
							continue;
						Color c = source.pixels[y * source.width + x], d = pixels[ty * target.width + tx];
						float a = c.a * r.color.a;
						pixels[ty * target.width + tx] = new Color(
							c.r * r.color.r * a + d.r * (1 - a), c.g * r.color.g * a + d.g * (1 - a),
							c.b * r.color.b * a + d.b * (1 - a), a + d.a * (1 - a));
					}
			}
		}
	}

	public class Renderer : Component
	{
		Material shared;

		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";

		public Material material => shared ??= new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// Rect and pivot are ignored in this stub, unlike Unity, which cuts the sprite from the
		/// rect and places it by the pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	// Pixels row by row from the bottom, as Unity numbers them.
	public class Texture : Object
	{
		internal Color[] pixels;

		public int width { get; private set; }

		public int height { get; private set; }

		internal void Resize(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth)
		{
			Resize(width, height);
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			Resize(width, height);
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		// Coordinates off the edge are clamped.
		public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

		// Coordinates off the edge are ignored.
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);

		/// <summary>
		/// Empty in this stub, where pixels are read straight from the array; Unity needs Apply to
		/// upload changed pixels before they are drawn.
		/// </summary>
		public void Apply()
		{
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
			Texture from = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, from.pixels[((int)source.y + y) * from.width + (int)source.x + x]);
		}

		public byte[] EncodeToPNG()
		{
			PngBuilder png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					png.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
				}
			using MemoryStream stream = new MemoryStream();
			png.Save(stream);
			return stream.ToArray();
		}

		public bool LoadImage(byte[] data)
		{
			Png png = Png.Open(data);
			Resize(png.Width, png.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Pixel p = png.GetPixel(x, height - 1 - y);
					pixels[y * width + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
				}
			return true;
		}

		static byte Byte(float v) => (byte)Math.Round(Math.Clamp(v, 0, 1) * 255);
	}

	public class Animator : Behaviour
	{
		readonly System.Collections.Generic.Dictionary<string, int> ints = new System.Collections.Generic.Dictionary<string, int>();

		public float speed = 1;

		public void SetInteger(string name, int value) => ints[name] = value;

		public int GetInteger(string name) => ints.TryGetValue(name, out int value) ? value : 0;
	}

	public class ParticleSystem : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class GraphicRaycaster : Behaviour
	{
		public BlockingObjects blockingObjects;

		public enum BlockingObjects
		{
			None,
			TwoD,
			ThreeD,
			All
		}
	}
}
