// A plain stand-in for the Unity engine: the objects and components that the scripts call, no physics solver, renderer or sound.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// a live copy of each component and its fields, as a prefab's clone
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var component in source.components)
				copy.components.Add(component.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}

		// the object leaves the live set at the end of the frame
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}

		/// <summary>
		/// Unlike Unity, which by default logs an error when no component has the method, a message
		/// with no receiver does nothing here.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components)
				(component as MonoBehaviour)?.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.renderer; } }

		internal Component CopyTo(GameObject copy)
		{
			var component = (Component)MemberwiseClone();
			component.gameObject = copy;
			return component;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// calls the script's method of that name, private or not, if it has one
		internal void Call(string methodName, params object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } }

		public void Translate(Vector3 translation)
		{
			position = position + TransformDirection(translation);
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Adds Euler angles with %, which keeps negatives such as -90; Unity's eulerAngles
			// read back between 0 and 360.
			eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
		}

		// from the object's own frame to the world's, turned about y only
		public Vector3 TransformDirection(Vector3 direction)
		{
			double angle = eulerAngles.y * System.Math.PI / 180;
			float cos = (float)System.Math.Cos(angle), sin = (float)System.Math.Sin(angle);
			return new Vector3(direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// mass 1: the velocity grows by force times deltaTime
		public void AddRelativeForce(Vector3 force)
		{
			velocity = velocity + transform.TransformDirection(force) * Time.deltaTime;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying stays true for good here; in Unity it turns false when the clip ends.
			isPlaying = true;
		}
	}

	public class Renderer : Component
	{
		/// <summary>
		/// A plain field gives the shared instance, whereas Unity's renderer.material makes a copy
		/// for that renderer.
		/// </summary>
		public Material material;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}
}
