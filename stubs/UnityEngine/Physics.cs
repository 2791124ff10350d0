// Stand-in for Unity's engine (UnityEngine): colliders and rays, rigidbodies, renderers, navigation and animation, each done plainly.
using System.Collections.Generic;

namespace UnityEngine
{
	// Every collider is taken as a sphere of this radius around its object.
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class CharacterController : Collider { }

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point, normal;
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object along the ray; as in Unity, one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = distance;
			foreach (GameObject go in Host.Active())
				foreach (Collider c in go.GetComponents<Collider>())
				{
					Vector3 toCenter = c.transform.position - origin;
					float along = Vector3.Dot(toCenter, d);
					float off = Vector3.Dot(toCenter, toCenter) - along * along;
					if (!c.enabled || toCenter.magnitude <= c.radius || along <= 0 || off > c.radius * c.radius)
						continue;
					float t = along - (float)System.Math.Sqrt(c.radius * c.radius - off);
					if (t > nearest)
						continue;
					nearest = t;
					hitInfo.transform = c.transform;
					hitInfo.point = origin + d * t;
					hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				}
			return hitInfo.transform != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// A force on a mass of 1 over Unity's fixed step of 0.02 s.
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
		internal override void Step(float deltaTime) { transform.position = transform.position + velocity * deltaTime; }
	}

	public class Renderer : Behaviour { }

	// Walks straight toward its destination at its speed.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 velocity;
		Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target) { destination = target; moving = true; return true; }
		public void Stop() { moving = false; velocity = Vector3.zero; }

		internal override void Step(float deltaTime)
		{
			if (!enabled || !moving)
			{
				velocity = Vector3.zero;
				return;
			}
			Vector3 to = destination - transform.position;
			if (to.magnitude <= speed * deltaTime)
			{
				transform.position = destination;
				Stop();
			}
			else if (deltaTime > 0)
			{
				velocity = to.normalized * speed;
				transform.position = transform.position + velocity * deltaTime;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
		internal override Component Copy() { var a = (Animator)base.Copy(); a.parameters = new Dictionary<string, object>(parameters); return a; }
	}
}
