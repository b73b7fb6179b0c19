// The members of the engine stand-in that only the host uses (the example and the tests, in the
// engine's place): register scenes and resources, step a frame, set this frame's touches, deliver
// triggers and collisions, draw gizmos, keep the prefs in a file and start over.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Where Debug.Log and Debug.LogError print.</summary>
		public static TextWriter Out = Console.Out;

		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }

		/// <summary>The object becomes an asset: out of the scene, found by Resources.Load.</summary>
		public static void RegisterResource(string path, GameObject asset)
		{
			asset.isAsset = asset.keep = true;
			Engine.resources[path] = asset;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Runs one frame of 0.02 s; true when a scene was loaded at its end.</summary>
		public static bool Frame() { return Engine.Frame(); }

		/// <summary>Touches that begin at these screen points, in order, for the next frame.</summary>
		public static void Touch(params Vector2[] points)
		{
			Engine.touches = points.Select(p => new Touch { position = p, phase = TouchPhase.Began }).ToArray();
		}

		public static void AddClip(Animation animation, string name, float length)
		{
			animation.clips[name] = new AnimationState { length = length };
		}

		/// <summary>Every active object's components of that type, in scene order.</summary>
		public static IEnumerable<T> Active<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		public static void Trigger(GameObject target, Collider other)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.Send("OnTriggerEnter", other);
		}

		/// <summary>OnCollisionEnter from other, its first contact on part (a collider of the target's).</summary>
		public static void Collide(GameObject target, GameObject other, Collider part)
		{
			Collision c = new Collision
			{
				gameObject = other,
				contacts = new[] { new ContactPoint { point = part.transform.position, thisCollider = part } }
			};
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.Send("OnCollisionEnter", c);
		}

		public static void DrawGizmos(GameObject target)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) b.Send("OnDrawGizmos");
		}

		public static void LoadPrefs(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0) PlayerPrefs.SetInt(line.Substring(0, eq), int.Parse(line.Substring(eq + 1)));
			}
		}
		public static void SavePrefs(string path)
		{
			File.WriteAllLines(path, PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>Starts over: no objects, no prefs, time at zero and running.</summary>
		public static void Reset()
		{
			foreach (GameObject o in Engine.objects.ToList()) Engine.DestroyNow(o);
			foreach (Object r in Engine.resources.Values) r.destroyed = true;
			Engine.resources.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.destroys.Clear();
			Engine.loads.Clear();
			Engine.touches = new Touch[0];
			Engine.now = Engine.fixedDue = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}
	}
}
