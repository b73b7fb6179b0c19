// Stand-in for the Unity engine's built-in components (UnityEngine): camera, physics bodies and box
// colliders, animation, audio, particles, canvas and textures. Plain state: no physics, no sound,
// no drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject o = Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() != null);
				return o != null ? o.GetComponent<Camera>() : null;
			}
		}

		/// <summary>A ray from the camera through a screen point (pixels from the bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
			float y = (2 * position.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool useGravity = true;
		public bool isKinematic;
	}

	/// <summary>A box around its object: center and size in the object's own space.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		/// <summary>Slab test in the box's own space; a ray that starts inside the box does not hit it.</summary>
		internal bool Intersect(Ray ray, out float distance)
		{
			distance = 0;
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center, d = transform.InverseTransformDirection(ray.direction);
			float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, ha = { size.x / 2, size.y / 2, size.z / 2 };
			if (Math.Abs(o.x) <= ha[0] && Math.Abs(o.y) <= ha[1] && Math.Abs(o.z) <= ha[2]) return false;
			float near = 0, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(da[i]) < 1e-8f) { if (Math.Abs(oa[i]) > ha[i]) return false; continue; }
				float t1 = (-ha[i] - oa[i]) / da[i], t2 = (ha[i] - oa[i]) / da[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;

		/// <summary>A short ray down from the wheel, leaving out its own car.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			RaycastHit h;
			bool found = Engine.Raycast(new Ray(transform.position, Vector3.down), out h, 1, attachedRigidbody);
			hit = new WheelHit { collider = h.collider };
			return found;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Collider thisCollider { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public class AnimationState
	{
		public float speed = 1, time, length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { AnimationState s; return clips.TryGetValue(name, out s) ? s : null; } }

		/// <summary>Plays the first clip; false when there is none.</summary>
		public bool Play() { return clips.Count > 0 && Play(clips.Keys.First()); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			s.playing = true;
			return true;
		}
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.playing = false; }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1, minDistance = 1, dopplerLevel = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Canvas : Behaviour { }

	public class Texture : Object { }

	public class RectTransform : Component
	{
		public Vector2 sizeDelta;
		/// <summary>Its size is sizeDelta, around a centred pivot.</summary>
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
