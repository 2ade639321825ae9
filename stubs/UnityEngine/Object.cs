// Stand-in for Unity's object model: objects, components, the hierarchy and behaviours.
// Nothing is rendered; positions are world positions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// False when null or destroyed, so a destroyed object counts as null.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Clones a GameObject, or a component's GameObject, with its children; returns the clone
		/// of what was passed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = Clone(source, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return component != null ? clone.components[source.components.IndexOf(component)] : clone;
		}

		private static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject clone = new GameObject(source.name);
			clone.active = source.active;
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			clone.transform.parent = parent;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				MonoBehaviour behaviour = copy as MonoBehaviour;
				if (behaviour != null)
				{
					behaviour.awoken = behaviour.started = false;
				}
				clone.components.Add(copy);
			}
			foreach (Transform child in source.transform.children.ToList())
			{
				Clone(child.gameObject, clone.transform);
			}
			return clone;
		}

		/// <summary>
		/// Destroys a GameObject and its children at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Player.destroys.Add((GameObject)obj);
		}

		/// <summary>
		/// A component of that type on an active object of the loaded level, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return Player.Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public override string ToString()
		{
			return GetType().Name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Player.roots.Add(transform);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating ends the coroutines of the behaviours below.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Player.routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// This object's components and those of its active descendants, in hierarchy order.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			return Subtree().SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Subtree().SelectMany(o => o.components).OfType<T>().ToArray();
		}

		private IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform child in transform.children.Where(t => t.gameObject.active).ToList())
			{
				foreach (GameObject o in child.gameObject.Subtree())
				{
					yield return o;
				}
			}
		}

		/// <summary>
		/// Calls the parameterless method on every behaviour of this object and its active descendants.
		/// </summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			if (!Player.Send(GetComponentsInChildren<MonoBehaviour>(), methodName) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!", this);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUIText guiText
		{
			get { return GetComponent<GUIText>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Moves the object in the hierarchy; its world position stays.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				(parentTransform == null ? Player.roots : parentTransform.children).Remove(this);
				parentTransform = value;
				(value == null ? Player.roots : value.children).Add(this);
			}
		}

		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = localEulerAngles + axis * angle;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			if (flat > 0f || d.y != 0f)
			{
				localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
			}
		}

		private static float Wrap(float angle)
		{
			return (angle % 360f + 360f) % 360f;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the host resumes it in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Player.Routine r = new Player.Routine { owner = this, body = routine };
			Player.routines.Add(r);
			Player.Step(r);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Player.routines.RemoveAll(r => r.body == routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		private IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Player.Call(this, methodName);
		}
	}
}
