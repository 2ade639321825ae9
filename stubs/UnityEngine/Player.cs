// Stand-in for the Unity player, the host that calls the scripts: the build's levels, the frames,
// coroutines, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
			public bool endOfFrame;
		}

		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> destroys = new List<GameObject>();

		private static (string name, Action build)[] levels = new (string, Action)[0];
		private static int pendingLevel = -1;
		private static int frame;
		private static double time;
		private static bool inEndOfFrame;

		internal static int loadedLevel;

		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool HasQuit;

		/// <summary>
		/// The build settings: the levels in order, each a name and the method that builds it.
		/// </summary>
		public static void SetLevels(params (string name, Action build)[] buildLevels)
		{
			levels = buildLevels;
			HasQuit = false;
		}

		internal static void LoadLevel(string name)
		{
			int index = Array.FindIndex(levels, l => l.name == name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' is not in the build settings.");
				return;
			}
			LoadLevel(index);
		}

		internal static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		/// <summary>
		/// Unloads the current level, OnDestroy first while all of it still exists, then builds level index.
		/// </summary>
		public static void Load(int index)
		{
			DestroyAll(Objects());
			roots.Clear();
			routines.Clear();
			destroys.Clear();
			pendingLevel = -1;
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
			levels[index].build();
		}

		/// <summary>
		/// Every object of the loaded level, active or not, in hierarchy order.
		/// </summary>
		public static List<GameObject> Objects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (Transform root in roots.ToList())
			{
				AddTree(root, all);
			}
			return all;
		}

		private static void AddTree(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach (Transform child in t.children)
			{
				AddTree(child, all);
			}
		}

		/// <summary>
		/// Runs one frame of the given length.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;

			List<MonoBehaviour> behaviours = Objects().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awoken).ToList())
			{
				if (b && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.awoken && !b.started).ToList())
			{
				if (b && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.started).ToList())
			{
				if (b && b.gameObject.activeInHierarchy)
				{
					Call(b, "Update");
				}
			}

			Resume(false);
			inEndOfFrame = true;
			Resume(true);
			inEndOfFrame = false;

			foreach (GameObject o in destroys.ToList())
			{
				DestroyNow(o);
			}
			destroys.Clear();
			if (pendingLevel >= 0)
			{
				Load(pendingLevel);
			}
		}

		private static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.Where(r => r.endOfFrame == endOfFrame).ToList())
			{
				if (routines.Contains(r) && r.frame <= frame && time >= r.until - 1e-6)
				{
					Step(r);
				}
			}
		}

		/// <summary>
		/// Runs a routine up to its next yield and records when it is due again.
		/// </summary>
		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.frame = r.endOfFrame && !inEndOfFrame ? frame : frame + 1;
			r.until = wait != null ? time + wait.seconds : 0;
		}

		private static void DestroyNow(GameObject o)
		{
			List<GameObject> tree = new List<GameObject>();
			AddTree(o.transform, tree);
			DestroyAll(tree);
			o.transform.parent = null;
			roots.Remove(o.transform);
			routines.RemoveAll(r => !r.owner);
		}

		/// <summary>
		/// OnDestroy runs on the behaviours while all of the objects still exist; then all count as null.
		/// </summary>
		private static void DestroyAll(List<GameObject> objects)
		{
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				Call(b, "OnDestroy");
			}
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
		}

		/// <summary>
		/// Calls the method on each of the behaviours; false when none has it.
		/// </summary>
		public static bool Send(IEnumerable<MonoBehaviour> behaviours, string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour b in behaviours)
			{
				received |= Call(b, methodName);
			}
			return received;
		}

		/// <summary>
		/// Calls a behaviour's parameterless method by name, public or private; false when it has none.
		/// </summary>
		public static bool Call(MonoBehaviour behaviour, string methodName)
		{
			for (Type t = behaviour.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(behaviour, null);
					return true;
				}
			}
			return false;
		}
	}
}
