// Stand-in for the Unity engine, not Unity: a plain 2D physics step a frame. Colliders are
// axis-aligned boxes (a circle by its bounding box); bodies fall, move and are pushed out of
// solid colliders; contacts that start or end send the trigger and collision messages,
// 2D ones between 2D colliders and 3D ones between 3D colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Shape : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector3 Size { get; }

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(Size.x * Mathf.Abs(s.x), Size.y * Mathf.Abs(s.y), Size.z * Mathf.Abs(s.z)));
			}
		}
	}

	public abstract class Collider2D : Shape
	{
		public bool IsTouching(Collider2D other) =>
			Physics2D.touching.Contains((this, other)) || Physics2D.touching.Contains((other, this));
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector3 Size => new Vector3(size.x, size.y, 1);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector3 Size => Vector3.one * (radius * 2);
	}

	public class Collider : Shape
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size => size;
	}

	public class BoxCollider : Collider { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool simulated = true;
		public float gravityScale = 1, mass = 1;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
			velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static HashSet<(Shape, Shape)> touching = new HashSet<(Shape, Shape)>();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
			Host.Live<Collider2D>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Gap(c.bounds, point) <= radius).ToArray();

		static float Gap(Bounds b, Vector2 p) =>
			Vector2.Distance(p, new Vector2(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y)));

		internal static void Step()
		{
			Shape[] all = Host.Live<Shape>().ToArray();
			foreach (Rigidbody2D r in Host.Live<Rigidbody2D>().Where(r => r.simulated))
			{
				r.velocity += gravity * (r.gravityScale * Time.deltaTime);
				r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
				foreach (Shape a in all.Where(a => a.gameObject == r.gameObject && a is Collider2D && !a.isTrigger))
					foreach (Shape b in all.Where(b => b.gameObject != r.gameObject && b is Collider2D && !b.isTrigger))
						PushOut(r, a.bounds, b.bounds);
			}
			HashSet<(Shape, Shape)> now = new HashSet<(Shape, Shape)>();
			// Any two overlapping shapes get contact messages in this stub, even when neither
			// object has a Rigidbody2D, which Unity requires for those messages.
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && all[i] is Collider2D == all[j] is Collider2D && Touch(all[i].bounds, all[j].bounds))
						now.Add((all[i], all[j]));
			foreach ((Shape a, Shape b) in now.Except(touching)) Contact(a, b, "Enter");
			foreach ((Shape a, Shape b) in touching.Except(now)) if (a && b) Contact(a, b, "Exit");
			touching = now;
		}

		static bool Touch(Bounds p, Bounds q) =>
			Mathf.Abs(p.center.x - q.center.x) <= p.extents.x + q.extents.x + 0.01f &&
			Mathf.Abs(p.center.y - q.center.y) <= p.extents.y + q.extents.y + 0.01f;

		static void PushOut(Rigidbody2D r, Bounds p, Bounds q)
		{
			Vector3 d = p.center - q.center, e = p.extents + q.extents;
			float ox = e.x - Mathf.Abs(d.x), oy = e.y - Mathf.Abs(d.y);
			if (ox <= 0 || oy <= 0) return;
			if (ox < oy)
			{
				r.transform.position += new Vector3(d.x < 0 ? -ox : ox, 0);
				r.velocity.x = 0;
			}
			else
			{
				r.transform.position += new Vector3(0, d.y < 0 ? -oy : oy);
				r.velocity.y = 0;
			}
		}

		static void Contact(Shape a, Shape b, string when)
		{
			bool flat = a is Collider2D, trigger = a.isTrigger || b.isTrigger;
			string message = (trigger ? "OnTrigger" : "OnCollision") + when + (flat ? "2D" : "");
			Host.Send(a.gameObject, message, trigger ? b : Hit(flat, b));
			Host.Send(b.gameObject, message, trigger ? a : Hit(flat, a));
		}

		static object Hit(bool flat, Shape other) =>
			flat ? new Collision2D { gameObject = other.gameObject } : (object)new Collision { gameObject = other.gameObject };
	}
}
