// Stand-in for Unity's engine (UnityEngine): objects, game objects and components, and their copies.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null and reads as false.
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied in this stub; Unity also takes a component and
			// copies its whole object.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, Quaternion.LookRotation(t.forward));
		}

		// Copies the object with its children and components; fields that point inside the original point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.forward = rotation.forward;
			foreach (Object o in map.Values)
				if (o is Component c)
					for (System.Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (FieldInfo f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
							f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (Object o in map.Values)
				if (o is MonoBehaviour m)
					Host.Call(m, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.forward = source.transform.forward;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component cc = c.Copy();
					map[c] = cc;
					copy.Attach(cc);
				}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
				return copy;
			// Only single references and arrays of them are redirected; a List of objects keeps
			// pointing at the original's members, where Unity would remap those too.
			if (value is Object[] array)
			{
				var copies = (Object[])array.Clone();
				for (int i = 0; i < copies.Length; i++)
					copies[i] = (Object)Remap(copies[i], map);
				return copies;
			}
			return value;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Host.destroys.Add((obj, Time.time + t)); }
		/// <summary>
		/// Casts to GameObject, so passing a component throws here; Unity accepts a component and
		/// keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) { return System.Array.Find(Host.Active(), o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return System.Array.Find(Host.Active(), o => o.tag == tag); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }

		// Awake runs at once; public GUIStyle fields left empty get a style named after the field, as the serializer gives them.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle { name = f.Name });
			if (c is MonoBehaviour m)
				Host.Call(m, "Awake");
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName) { Send(methodName, null); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		// Calls the method of that name, public or private, on every component; a receiver's exception reaches the sender.
		void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.Method(c.GetType(), methodName);
				if (m == null)
					continue;
				received = true;
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Every field is copied, private ones too; Unity's Instantiate carries only serialized
		/// fields, so a private field's runtime value would not come along there.
		/// </summary>
		internal virtual Component Copy() { var c = (Component)MemberwiseClone(); c.started = false; return c; }
		internal virtual void Step(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Counts scaled time, so a timeScale of 0 holds it.
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 forward = new Vector3(0, 0, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			// The world position is the parent's position plus the local one, ignoring parent
			// rotation and scale, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Transform Find(string childName) { return children.Find(c => c.gameObject.name == childName); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0)
				forward = d.normalized;
		}
	}
}
