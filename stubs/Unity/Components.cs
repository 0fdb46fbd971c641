// Stand-in for the Unity engine's built-in components (UnityEngine): transform, sound, animation,
// navigation and ray casts, each doing the plain work its callers expect; nothing is rendered or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Position and rotation relative to the parent (scale is kept but not applied to children).</summary>
	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>The clip last played over the source's own, by PlayOneShot.</summary>
		public AudioClip oneShot { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	/// <summary>Remembers the clip it plays; the clips themselves are art that is not here.</summary>
	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>Walks its object straight toward the destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;

		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

		void Update()
		{
			float step = speed * Time.deltaTime, left = remainingDistance;
			transform.position = left <= step ? destination : transform.position + (destination - transform.position) * (step / left);
		}
	}

	/// <summary>A sphere of the given radius around its object.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest collider on the ray; one that holds the origin is not hit, as in Unity.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
			{
				Vector3 toCentre = c.transform.position - origin;
				float along = Vector3.Dot(toCentre, d), miss = toCentre.magnitude * toCentre.magnitude - along * along;
				if (toCentre.magnitude <= c.radius || along < 0f || miss > c.radius * c.radius) continue;
				float distance = along - (float)System.Math.Sqrt(c.radius * c.radius - miss);
				if (distance < hit.distance) hit = new RaycastHit { collider = c, distance = distance };
			}
			return hit.collider != null;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>Unity's UI namespace, which three scripts name in a using directive and never use.</summary>
	internal static class Namespace
	{
	}
}
