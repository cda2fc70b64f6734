// Plain stand-in of the Unity engine: the built-in components that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange }

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void copyFrom(Component source, Dictionary<Object, Object> map)
		{
			Material from = ((Renderer)source).material;
			material = from == null ? null : new Material { name = from.name, color = from.color };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour { }

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		public bool loop;

		public void Play() { Engine.drawn.Add("sound: " + gameObject.name); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (screenPoint.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
			float y = (screenPoint.y / Screen.height * 2f - 1f) * tan;
			return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1f)));
		}
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// Mass 1 unless set, no gravity of its own; forces are integrated once a frame.
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity = Vector3.zero;
		public Vector3 angularVelocity = Vector3.zero;
		Vector3 force = Vector3.zero;
		Vector3 torque = Vector3.zero;

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }

		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Force)
				force += f;
			else if (mode == ForceMode.Impulse)
				velocity += f / mass;
			else
				velocity += f;
		}

		public void AddRelativeForce(Vector3 f) { AddRelativeForce(f, ForceMode.Force); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }

		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			force += f;
			torque += Vector3.Cross(position - transform.position, f);
		}

		public void AddTorque(Vector3 t) { torque += t; }

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
			force = Vector3.zero;
			torque = Vector3.zero;
		}

		internal void step(float dt)
		{
			velocity += force / mass * dt;
			angularVelocity += torque / mass * dt;
			force = Vector3.zero;
			torque = Vector3.zero;
			transform.position = transform.position + velocity * dt;
			float angle = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (angle > 0f)
				transform.rotation = Quaternion.AngleAxis(angle, angularVelocity) * transform.rotation;
		}
	}
}
