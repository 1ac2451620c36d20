// Stand-in for the Unity engine's 2D physics: bodies move under gravity and forces on the fixed steps,
// trigger overlaps of boxes are reported once, a body's solid collider is pushed out of a solid collider that
// has no body (the walls), and a point raycast finds a collider.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		internal float spin;

		/// <summary>A force over one fixed step on a body of mass 1.</summary>
		public void AddForce(Vector2 force) { velocity += force * Time.FixedStep; }
		public void AddTorque(float torque) { spin += torque; }
	}

	public abstract class Collider2D : Component
	{
		public bool isTrigger;
		internal abstract Vector2 extents { get; }

		internal Rigidbody2D body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D b = t.gameObject.GetComponent<Rigidbody2D>();
					if (b != null) return b;
				}
				return null;
			}
		}

		internal bool Contains(Vector2 p, Vector2 e)
		{
			Vector2 m = extents;
			return System.Math.Abs(p.x - transform.position.x) <= m.x + e.x && System.Math.Abs(p.y - transform.position.y) <= m.y + e.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 extents { get { Vector3 s = transform.lossyScale; return new Vector2(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y)) / 2; } }
	}

	/// <summary>Overlaps are taken on the circle's bounding square.</summary>
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 extents { get { Vector3 s = transform.lossyScale; float r = radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y)); return new Vector2(r, r); } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() { return Scene.Active().SelectMany(g => g.components.OfType<Collider2D>()).ToList(); }

		/// <summary>With a zero direction: the active collider under the point, the nearest (lowest z) first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = null;
			foreach (Collider2D c in Colliders())
				if (c.Contains(origin, Vector2.zero) && (best == null || c.transform.position.z <= best.transform.position.z)) best = c;
			return new RaycastHit2D { collider = best };
		}

		internal static void Simulate()
		{
			List<Collider2D> all = Colliders();
			List<Collider2D> walls = all.Where(w => !w.isTrigger && w.body == null).ToList();
			foreach (Rigidbody2D b in Scene.Active().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
			{
				b.velocity += new Vector2(0, -9.81f * b.gravityScale * Time.FixedStep);
				b.transform.position += (Vector3)(b.velocity * Time.FixedStep);
				b.transform.Rotate(0, 0, b.spin * Time.FixedStep);
				foreach (Collider2D c in all.Where(s => !s.isTrigger && s.body == b))
					foreach (Collider2D wall in walls.Where(w => c.Contains(w.transform.position, w.extents)))
						PushOut(b, c, wall);
			}
			touching.RemoveWhere(p => !p.Item1.live || !p.Item2.live);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.body, rb = b.body;
					if (!(a.isTrigger || b.isTrigger) || (ra == null && rb == null) || ra == rb) continue;
					if (!a.Contains(b.transform.position, b.extents)) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					Tell(a, ra, b);
					Tell(b, rb, a);
				}
		}

		/// <summary>Moves the body out of the wall along the axis of the smaller overlap and stops it on that axis.</summary>
		static void PushOut(Rigidbody2D body, Collider2D c, Collider2D wall)
		{
			Vector3 d = c.transform.position - wall.transform.position;
			Vector2 e = c.extents + wall.extents;
			float x = e.x - System.Math.Abs(d.x), y = e.y - System.Math.Abs(d.y);
			if (x < y)
			{
				body.transform.position += new Vector3(d.x < 0 ? -x : x, 0, 0);
				body.velocity.x = 0;
			}
			else
			{
				body.transform.position += new Vector3(0, d.y < 0 ? -y : y, 0);
				body.velocity.y = 0;
			}
		}

		static void Tell(Collider2D c, Rigidbody2D body, Collider2D other)
		{
			if (!c.live || !other.live) return;
			Scene.SendAll(c.gameObject, "OnTriggerEnter2D", other);
			if (body != null && body.gameObject != c.gameObject) Scene.SendAll(body.gameObject, "OnTriggerEnter2D", other);
		}
	}
}
