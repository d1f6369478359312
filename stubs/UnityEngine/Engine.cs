// A plain stand-in for the Unity engine: its values, input, time, GUI, and the frame loop that runs the live objects.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Space }

	// the keys that the host says are held
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 for every frame and for FixedUpdate too, where Unity measures each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}
	}

	public static class Application
	{
		public static bool quit;

		public static void Quit()
		{
			quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	// each label drawn in the last frame, its text or its texture's name, and where it was drawn
	public static class GUI
	{
		public static List<string> labels = new List<string>();
		public static List<Rect> positions = new List<Rect>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
			positions.Add(position);
		}

		public static void Label(Rect position, Texture image)
		{
			labels.Add(image.name);
			positions.Add(position);
		}
	}

	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<Object> destroyed = new HashSet<Object>();

		// empties the scene, as loading another one does
		public static void Clear()
		{
			objects.Clear();
			destroyed.Clear();
			Input.held.Clear();
			GUI.labels.Clear();
			GUI.positions.Clear();
			Time.time = 0;
			Application.quit = false;
		}

		// one frame of the live objects, in Unity's order
		public static void Frame()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (var live in objects)
				foreach (var component in live.components)
					if (component is MonoBehaviour script)
						scripts.Add(script);
			foreach (var script in scripts)
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			// Once per frame here; Unity may run FixedUpdate zero or several times in a frame.
			foreach (var script in scripts)
				script.Call("FixedUpdate");
			// Unlike Unity's physics, bodies only drift by velocity times deltaTime: no gravity,
			// drag or collisions.
			foreach (var live in objects)
				if (live.GetComponent<Rigidbody>() is Rigidbody body)
					live.transform.position = live.transform.position + body.velocity * Time.deltaTime;
			foreach (var script in scripts)
				script.Call("Update");
			GUI.labels.Clear();
			GUI.positions.Clear();
			foreach (var script in scripts)
				script.Call("OnGUI");
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Time.time += Time.deltaTime;
		}
	}
}
