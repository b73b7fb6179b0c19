// Stand-in for the Unity engine's runtime services (UnityEngine): the frame loop, coroutines,
// Invoke, scene loads, Time, PlayerPrefs, Input, Screen, Physics.Raycast, Resources, Debug,
// Gizmos and WWW. Plain: it moves nothing by itself and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static double now, fixedDue;
		internal static long frame;
		internal static Touch[] touches = new Touch[0];

		internal class Coroutine
		{
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator routine;
			long yieldFrame;
			double resumeAt;
			WWW www;

			internal void Step()
			{
				if (!routine.MoveNext()) { coroutines.Remove(this); return; }
				object y = routine.Current;
				yieldFrame = frame;
				resumeAt = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds : now;
				www = y as WWW;
			}
			internal bool Ready()
			{
				if (www != null) www.Wait();
				return frame > yieldFrame && now >= resumeAt - 1e-6;
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()
				.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate, then destroys and scene loads.</summary>
		internal static bool Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			List<MonoBehaviour> starting;
			while ((starting = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in starting)
					if (!b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			for (; now >= fixedDue - 1e-6 && Time.timeScale > 0; fixedDue += FrameTime)
				foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live()) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c)) continue;
				if (c.owner == null) { coroutines.Remove(c); continue; }
				try { if (c.Ready()) c.Step(); }
				catch (Exception e) { coroutines.Remove(c); Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + "." + c.name + ")"); }
			}
			foreach (var i in invokes.Where(i => now >= i.Item3 - 1e-6).ToList())
			{
				invokes.Remove(i);
				if (i.Item1) Call(i.Item1, i.Item2);
			}
			foreach (MonoBehaviour b in Live()) Call(b, "LateUpdate");
			return EndOfFrame();
		}

		/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
		static void Call(MonoBehaviour b, string message)
		{
			try { b.Send(message); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + message + ")"); }
		}

		static bool EndOfFrame()
		{
			touches = new Touch[0];
			foreach (var d in destroys.Where(d => now >= d.Value - 1e-6).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
			if (load == null) return false;
			loads.Clear();
			foreach (GameObject o in objects.Where(o => !o.transform.root.gameObject.keep).ToList()) DestroyNow(o);
			scenes[load.scene]();
			return true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (ReferenceEquals(go, null))
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
		}

		/// <summary>The nearest active box collider along the ray, leaving out wheels, boxes that hold the
		/// origin and those of the rigidbody named.</summary>
		internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, Rigidbody ignore)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in o.components.OfType<Collider>())
				{
					float t;
					if (c is WheelCollider || (ignore != null && c.attachedRigidbody == ignore)) continue;
					if (c.Intersect(ray, out t) && t <= maxDistance && t < hit.distance)
						hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hit.collider != null;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame; a scene the host has not registered is not loaded.</summary>
		public static void LoadLevel(string name)
		{
			AsyncOperation op = LoadLevelAsync(name);
			if (op != null) op.allowSceneActivation = true;
		}
		public static AsyncOperation LoadLevelAsync(string name)
		{
			if (!Engine.scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			AsyncOperation op = new AsyncOperation { scene = name };
			Engine.loads.Add(op);
			return op;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])Engine.touches.Clone(); } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Engine.Raycast(ray, out hitInfo, float.PositiveInfinity, null);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Engine.resources.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Out.WriteLine(message); }
		public static void LogError(object message) { Host.Out.WriteLine("error: " + message); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("Gizmos " + color + ": line " + from + " to " + to); }
		public static void DrawWireSphere(Vector3 center, float radius) { Debug.Log("Gizmos " + color + ": wire sphere " + center + " radius " + radius); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	/// <summary>A real HTTP GET through System.Net.Http, which follows the machine's proxy setting.</summary>
	public class WWW
	{
		readonly Task<string> request;
		public WWW(string url) { request = Get(url); }

		static async Task<string> Get(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				using (HttpResponseMessage response = await client.GetAsync(url))
					return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { return e.Message; }
		}

		/// <summary>Null on success, else the reason.</summary>
		public string error { get { return request.IsCompleted ? request.Result : null; } }
		/// <summary>The frame that resumes a coroutine waiting on this request waits for its answer.</summary>
		internal void Wait() { request.Wait(); }
	}
}
