// Stand-in for Unity's input and 2D physics (UnityEngine): the pointer and keys the host sets,
// pointer messages to the topmost collider, box colliders and trigger messages between them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode? key;
		static Collider2D pressed, over;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;

		public static bool GetKeyDown(KeyCode code) => key == code;

		internal static void Reset()
		{
			down = up = false;
			key = null;
			pressed = over = null;
			mousePosition = Vector3.zero;
		}

		// OnMouseDown to the topmost enabled collider under the pointer; OnMouseUp to it on release,
		// with OnMouseUpAsButton if the pointer is still over it; OnMouseExit when the pointer leaves.
		internal static void Messages()
		{
			Vector3 point = Camera.main != null ? Camera.main.ScreenToWorldPoint(mousePosition) : mousePosition;
			Collider2D top = Physics2D.Colliders()
				.Where(c => c.OverlapPoint(new Vector2(point.x, point.y)))
				.OrderByDescending(c => c.renderer != null ? c.renderer.sortingOrder : 0)
				.ThenBy(c => c.transform.position.z)
				.FirstOrDefault();
			if (over != null && over != top)
				over.gameObject.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			over = top;
			if (down && top != null)
			{
				pressed = top;
				top.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (up && pressed != null)
			{
				Collider2D target = pressed;
				pressed = null;
				target.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (target == top)
					target.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public class Collider2D : Behaviour
	{
		internal virtual Rect Box => new Rect(transform.position.x, transform.position.y, 0, 0);

		// A collider that is off, or on an object that is off, is out of the physics world.
		public bool OverlapPoint(Vector2 point)
		{
			if (!enabled || !gameObject.activeInHierarchy)
				return false;
			Rect box = Box;
			return point.x >= box.x && point.x <= box.x + box.width && point.y >= box.y && point.y <= box.y + box.height;
		}
	}

	// A box round the object's position, scaled by its localScale.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Rect Box
		{
			get
			{
				Vector3 scale = transform.localScale, at = transform.position;
				float w = System.Math.Abs(size.x * scale.x), h = System.Math.Abs(size.y * scale.y);
				return new Rect(at.x + offset.x * scale.x - w / 2, at.y + offset.y * scale.y - h / 2, w, h);
			}
		}
	}

	internal static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static List<Collider2D> Colliders() => Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.dead).ToList();

		internal static void Reset() => touching.Clear();

		// Enter on the first frame two enabled colliders overlap, Stay every frame, Exit when they part.
		internal static void Triggers()
		{
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].Box.Overlaps(all[j].Box))
						now.Add((all[i], all[j]));
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (!touching.Contains((a, b)))
					Both(a, b, "OnTriggerEnter2D");
				Both(a, b, "OnTriggerStay2D");
			}
			foreach ((Collider2D a, Collider2D b) in touching.Where(p => !now.Contains(p)))
				Both(a, b, "OnTriggerExit2D");
			touching = now;
		}

		static void Both(Collider2D a, Collider2D b, string message)
		{
			if (a.dead || b.dead)
				return;
			Engine.Send(a.gameObject, message, b);
			Engine.Send(b.gameObject, message, a);
		}
	}
}
