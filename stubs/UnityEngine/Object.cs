// Plain stand-in of the Unity engine: scene objects, components, copies and destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;
		internal float destroyAt = -1f;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Engine.copy(source);
			if (original is Component)
				return copy.components[source.components.IndexOf((Component)original)];
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is Component ? ((Component)copy).transform : ((GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float seconds)
		{
			if (obj == null)
				return;
			obj.destroyAt = Time.time + seconds;
			Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.enter(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (type.Name == className && typeof(Component).IsAssignableFrom(type))
						return AddComponent(type);
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (FieldInfo field in type.GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			if (inScene && !Engine.loading)
				Engine.send(component, "Awake");
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			collect(type, includeInactive, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		}

		void collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !active)
				return;
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					found.Add(component);
			foreach (Transform child in transform.children)
				child.gameObject.collect(type, includeInactive, found);
		}

		/// <summary>
		/// Only an exact whole name matches here; Unity's Find also accepts a hierarchy path with
		/// slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.live())
				if (go.name == name)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.live())
				if (go.tag == tag)
					return go;
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.live().FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return gameObject.GetComponentsInChildren(type, includeInactive); }

		// A copy of the component gets the same field values; a field that points into the copied
		// object's own hierarchy is pointed at the copy's counterpart.
		internal virtual void copyFrom(Component source, Dictionary<Object, Object> map)
		{
			// Every instance field is copied here, private and non-serialized ones included;
			// Unity's Instantiate copies only serialized fields.
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(source);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						value = mapped;
					field.SetValue(this, value);
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Written to the console here; Unity sends it to Debug.Log.
		/// </summary>
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		/// <summary>
		/// Only this transform's own localScale is applied to the point; Unity's TransformPoint
		/// uses the full local-to-world matrix, so the scale of every parent counts too.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(localScale, point); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0f)
				rotation = Quaternion.LookRotation(forward);
		}

		internal override void copyFrom(Component source, Dictionary<Object, Object> map)
		{
			Transform from = (Transform)source;
			localPosition = from.localPosition;
			localRotation = from.localRotation;
			localScale = from.localScale;
		}
	}
}
