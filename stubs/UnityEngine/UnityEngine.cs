// Plain stand-in for the Unity engine's scripting API (stubs/UnityEngine): only the members that the
// game's scripts call, under Unity's names. No rendering, physics or clips run here; Engine.cs
// plays the host's loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found)
					return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.Add(b);
			return c;
		}

		/// <summary>Calls the named method, public or not, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A method that no component has is skipped silently here, whereas Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour b)
					Engine.Send(b, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		Transform mParent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// This only adds local positions up the parent chain; Unity's Transform.position also
		/// applies each parent's rotation and scale.
		/// </summary>
		public Vector3 position { get { return mParent == null ? localPosition : mParent.position + localPosition; } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.children.Remove(this);
				mParent = value;
				mParent?.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect r && this == r; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Collider : Component
	{
	}

	/// <summary>Legacy animation component; no clip runs here, the host sends its events.</summary>
	public class Animation : Behaviour
	{
		/// <summary>
		/// Play does nothing here, while Unity's Animation.Play starts the clip.
		/// </summary>
		public void Play() { }
		public void Play(string animation) { }
	}

	/// <summary>An orthographic camera looking along z from its transform.position.</summary>
	public class Camera : Behaviour
	{
		public static Camera main { get; internal set; }
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		public Camera()
		{
			// Here the first Camera constructed becomes main; Unity's Camera.main returns the
			// first enabled camera tagged MainCamera.
			if (main == null)
				main = this;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float pixels = Screen.height / 2f / orthographicSize;
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixels, Screen.height / 2f + (p.y - c.y) * pixels, p.z);
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		/// <summary>min included, max left out.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
		/// <summary>min and max both included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * source.Next(0, 1000001) / 1000000f; }
	}

	public static class Debug
	{
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// Only raises quitting here; Unity's Application.Quit also shuts the player down.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
