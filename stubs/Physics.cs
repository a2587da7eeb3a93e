// Stand-in for UnityEngine's physics (Collider, BoxCollider, CharacterController, ControllerColliderHit):
// plain boxes, only what the game's scripts call. A box's world extent is the bounds of the box after its
// transform; a character controller is an upright box of its height and radius about its position.
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);

		internal static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override (Vector3 min, Vector3 max) Bounds()
		{
			N.Matrix4x4 world = transform.World;
			var min = new N.Vector3(float.MaxValue);
			var max = new N.Vector3(float.MinValue);
			for (int i = 0; i < 8; i++)
			{
				var corner = new N.Vector3(i % 2 == 0 ? -0.5f : 0.5f, i / 2 % 2 == 0 ? -0.5f : 0.5f, i / 4 == 0 ? -0.5f : 0.5f) * size.num + center.num;
				N.Vector3 w = N.Vector3.Transform(corner, world);
				min = N.Vector3.Min(min, w);
				max = N.Vector3.Max(max, w);
			}
			return (Vector3.From(min), Vector3.From(max));
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public float height = 2, radius = 0.5f, stepOffset;
		public Vector3 velocity;
		public bool isGrounded;
		public CollisionFlags collisionFlags;

		internal override (Vector3 min, Vector3 max) Bounds()
		{
			var half = new Vector3(radius, height / 2, radius);
			return (transform.position - half, transform.position + half);
		}

		// Moves sideways unless a box rising more than stepOffset above the feet is in the way, then up or
		// down: a box top between the lowered feet and stepOffset above them holds it up. Every box touched
		// gets an OnControllerColliderHit to the scripts of this object; its own colliders are ignored.
		public CollisionFlags Move(Vector3 motion)
		{
			const float eps = 1e-3f;
			Vector3 start = transform.position, p = start;
			float half = height / 2;
			var boxes = Engine.components.OfType<BoxCollider>()
				.Where(b => !b.isTrigger && b.gameObject.activeInHierarchy && !b.transform.IsUnder(transform))
				.Select(b => (box: b, bounds: b.Bounds())).ToList();
			bool Over(Vector3 at, (Vector3 min, Vector3 max) b) =>
				at.x + radius > b.min.x + eps && at.x - radius < b.max.x - eps && at.z + radius > b.min.z + eps && at.z - radius < b.max.z - eps;
			bool InWay(Vector3 at, (Vector3 min, Vector3 max) b) =>
				Over(at, b) && b.max.y > at.y - half + stepOffset + eps && b.min.y < at.y + half - eps;
			var touched = new List<Collider>();

			for (int axis = 0; axis < 2; axis++)
			{
				Vector3 to = p;
				if (axis == 0) to.x += motion.x; else to.z += motion.z;
				var blockers = boxes.Where(b => InWay(to, b.bounds) && !InWay(p, b.bounds)).Select(b => b.box).ToList();
				touched.AddRange(blockers);
				if (blockers.Count == 0) p = to;
			}
			touched.AddRange(boxes.Where(b => InWay(p, b.bounds)).Select(b => b.box));

			float feet = p.y - half;
			isGrounded = false;
			collisionFlags = CollisionFlags.None;
			if (motion.y <= 0)
			{
				var ground = boxes.Where(b => Over(p, b.bounds) && b.bounds.max.y >= feet + motion.y - eps && b.bounds.max.y <= feet + stepOffset + eps)
					.OrderByDescending(b => b.bounds.max.y)
					.ThenByDescending(b => p.x >= b.bounds.min.x && p.x <= b.bounds.max.x && p.z >= b.bounds.min.z && p.z <= b.bounds.max.z)
					.FirstOrDefault();
				if (ground.box != null)
				{
					p.y = ground.bounds.max.y + half;
					isGrounded = true;
					collisionFlags = CollisionFlags.Below;
					touched.Insert(0, ground.box);
				}
				else p.y += motion.y;
			}
			else
			{
				float head = p.y + half;
				var roof = boxes.Where(b => Over(p, b.bounds) && b.bounds.min.y >= head - eps && b.bounds.min.y <= head + motion.y)
					.OrderBy(b => b.bounds.min.y).FirstOrDefault();
				p.y = roof.box != null ? roof.bounds.min.y - half : p.y + motion.y;
			}
			// The head meets a box whose underside lies within stepOffset above it.
			var above = boxes.Where(b => Over(p, b.bounds) && b.bounds.min.y >= p.y + half - eps && b.bounds.min.y <= p.y + half + stepOffset).Select(b => b.box).ToList();
			if (above.Count > 0) collisionFlags |= CollisionFlags.Above;
			touched.AddRange(above);

			velocity = (p - start) * (1 / Time.deltaTime);
			transform.position = p;
			foreach (Collider c in touched.Distinct().ToList())
				Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c });
			return collisionFlags;
		}
	}
}
