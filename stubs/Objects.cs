// Stand-in for UnityEngine's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// only what the game's scripts and the example host call, written from how they call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here: any other Object fails the cast, where Unity also
		/// copies components and other objects.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Copy(null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Removes the object after that many seconds of game time.
		public static void Destroy(Object obj, float t) => Engine.doomed.Add((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset, destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		/// <summary>
		/// Sets only the flag: no OnEnable or OnDisable is called, as Unity would.
		/// </summary>
		public void SetActive(bool value) => active = value;

		// In the scene, not destroyed, and active together with all its parents.
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.active || t.gameObject.destroyed || t.gameObject.asset) return false;
				return true;
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponentInChildren(Type type)
		{
			Component own = GetComponent(type);
			if (own != null) return own;
			foreach (Transform child in transform)
			{
				Component found = child.gameObject.GetComponentInChildren(type);
				if (found != null) return found;
			}
			return null;
		}

		public Component AddComponent(Type type)
		{
			// No Awake or OnEnable runs when a script is added, unlike Unity, which calls them at
			// once; the engine here calls Start on the next frame.
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			Engine.Register(c);
		}

		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		// A deep copy with its children and components; script fields are copied as they stand.
		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(parent == null ? name + "(Clone)" : name) { active = active };
			Transform t = copy.transform;
			t.parentTransform = parent;
			parent?.children.Add(t);
			t.localPosition = transform.localPosition;
			t.localRotation = transform.localRotation;
			t.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
				copy.Attach(c.Clone());
			foreach (Transform child in transform)
				child.gameObject.Copy(t);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public Component GetComponent(string type) => owner.GetComponent(type);
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public Animation animation => owner.animation;
		public Renderer renderer => owner.renderer;
		public GUITexture guiTexture => owner.guiTexture;
		/// <summary>
		/// MemberwiseClone keeps every field, so a copied script's reference to an object inside
		/// the prefab still points at the prefab's, where Unity points it at the matching object in
		/// the copy.
		/// </summary>
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Quaternion local = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation
		{
			get => local;
			set => local = Quaternion.From(N.Quaternion.Normalize(value.num));
		}

		internal N.Matrix4x4 World
		{
			get
			{
				N.Matrix4x4 m = N.Matrix4x4.CreateScale(localScale.num) * N.Matrix4x4.CreateFromQuaternion(local.num) * N.Matrix4x4.CreateTranslation(localPosition.num);
				return parentTransform == null ? m : m * parentTransform.World;
			}
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : Vector3.From(N.Vector3.Transform(localPosition.num, parentTransform.World));
			set
			{
				N.Matrix4x4.Invert(parentTransform?.World ?? N.Matrix4x4.Identity, out N.Matrix4x4 inverse);
				localPosition = Vector3.From(N.Vector3.Transform(value.num, inverse));
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? local : parentTransform.rotation * local;
			set => localRotation = parentTransform == null ? value : Quaternion.From(N.Quaternion.Inverse(parentTransform.rotation.num)) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void Rotate(float x, float y, float z) => localRotation = local * Quaternion.Euler(x, y, z);
		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) Rotate(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude < 1e-6f) return;
			const float deg = 180 / MathF.PI;
			rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * deg, MathF.Atan2(d.x, d.z) * deg, 0);
		}

		// Iterating a Transform gives its direct children.
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		internal bool IsUnder(Transform other)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
				if (t == other) return true;
			return false;
		}
	}
}
