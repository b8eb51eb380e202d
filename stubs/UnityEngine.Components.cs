// Stand-in for Unity's built-in components (Animator, AudioSource, Light, Camera, renderers,
// colliders) and Physics.Raycast, written from the scripts' calls; not Unity's code. Nothing is
// drawn or heard: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component { }

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual float Reach => 0f;
	}

	/// <summary>A ball of radius around its transform's position.</summary>
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Reach => radius;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray enters, triggers included.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Component c in Engine.components)
			{
				if (!(c is Collider col) || !c.gameObject.activeInHierarchy) continue;
				Vector3 l = col.transform.position - origin;
				float along = Vector3.Dot(l, d), off2 = Vector3.Dot(l, l) - along * along, r2 = col.Reach * col.Reach;
				if (off2 > r2) continue;
				float t = along - (float)Math.Sqrt(r2 - off2);
				if (t < 0f || t >= best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = col };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.components)
					if (c is Camera cam && cam.isEnabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return cam;
				return null;
			}
		}

		/// <summary>A pinhole projection: pixels from the bottom left, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(Screen.width / 2f + local.x / local.z * scale, Screen.height / 2f + local.y / local.z * scale, local.z);
		}
	}
}
