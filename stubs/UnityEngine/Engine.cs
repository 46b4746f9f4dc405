// Stand-in for the Unity engine: the player loop and the scenes, driven by the host program.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		/// The objects of the scene, in the order they were created.
		public static List<GameObject> objects = new List<GameObject>();
		public static string level;
		internal static List<Object> to_destroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
		static bool in_frame;
		static int frame;
		static string pending_level;

		public static void AddScene(string name, Action builder) { scenes[name] = builder; }

		/// Keeps a prefab, with its children, out of the scene.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static void LoadLevel(string name)
		{
			if (in_frame) pending_level = name;
			else Load(name);
		}

		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes its scripts.
		static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.kept) Kill(go);
			level = name;
			int first = objects.Count;
			loading = true;
			build();
			loading = false;
			AwakenFrom(first);
			DestroyPending();
		}

		static void DestroyPending()
		{
			foreach (Object o in to_destroy.ToArray()) if (!o.destroyed) Kill(o);
			to_destroy.Clear();
		}

		internal static void AwakenFrom(int first)
		{
			if (loading) return;
			for (int i = first; i < objects.Count; i++)
				foreach (MonoBehaviour m in objects[i].GetComponents<MonoBehaviour>()) m.Call("Awake");
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component) { ((Component)o).gameObject.components.Remove((Component)o); return; }
			GameObject go = (GameObject)o;
			objects.Remove(go);
			foreach (Component k in go.components) k.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.transform.attach(null);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) all.AddRange(go.GetComponents<MonoBehaviour>());
			return all;
		}

		/// Start, once, before a script's first Update.
		static void Begin(MonoBehaviour m)
		{
			if (!m.started && Live(m)) { m.started = true; m.Call("Start"); }
		}

		static bool Live(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		/// Runs a coroutine to its next yield; false once it has ended or its script is gone.
		internal static bool Step(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) return false;
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.resume_at = Time.time + (w == null ? 0f : w.seconds);
			c.frame = frame;
			return true;
		}

		/// One frame: Start, Update, coroutines, triggers, OnGUI, then destroys and a pending level load.
		public static void Frame()
		{
			in_frame = true;
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Scripts()) Begin(m);
			foreach (MonoBehaviour m in Scripts())
				if (Live(m)) { Begin(m); m.Call("Update"); }
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame < frame && Time.time >= c.resume_at && !Step(c)) coroutines.Remove(c);
			Triggers();
			GUI.drawn.Clear();
			foreach (MonoBehaviour m in Scripts())
				if (Live(m)) m.Call("OnGUI");
			DestroyPending();
			coroutines.RemoveAll(c => !c.owner || !c.owner.gameObject.activeInHierarchy);
			in_frame = false;
			Input.EndFrame();
			if (pending_level != null)
			{
				string l = pending_level;
				pending_level = null;
				Load(l);
			}
		}

		/// OnTriggerEnter goes to the scripts of both objects when two active boxes start to overlap.
		static void Triggers()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy) boxes.AddRange(go.GetComponents<BoxCollider>());
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (!boxes[i].Overlaps(boxes[j])) continue;
					Tuple<BoxCollider, BoxCollider> pair = Tuple.Create(boxes[i], boxes[j]);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					foreach (MonoBehaviour m in boxes[i].GetComponents<MonoBehaviour>()) if (Live(m)) m.Call("OnTriggerEnter", boxes[j]);
					foreach (MonoBehaviour m in boxes[j].GetComponents<MonoBehaviour>()) if (Live(m)) m.Call("OnTriggerEnter", boxes[i]);
				}
			touching = now;
		}
	}
}
