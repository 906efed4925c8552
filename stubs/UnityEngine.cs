// Stand-in for the Unity engine, with the members this project calls; it draws and simulates nothing.
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class ExecuteInEditMode : System.Attribute { }
	public class RequireComponent : System.Attribute { public RequireComponent(System.Type type) { } }
	public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }

	public class Object
	{
		public string name;
		public override string ToString() => name;
		// A missing object is false.
		public static implicit operator bool(Object o) => o != null;

		public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
		{
			// The clone here is an empty object with only the name and pose, while Unity's
			// Instantiate copies the original's components too.
			Transform clone = new GameObject(original.gameObject.name + "(Clone)").transform;
			(clone.position, clone.rotation) = (position, rotation);
			return clone;
		}
	}

	public class GameObject : Object
	{
		// The scene: every GameObject made.
		public static List<GameObject> scene = new();
		List<Component> components = new();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		// How the host sends Start, Update and OnRenderImage.
		public void SendMessage(string method, params object[] args)
		{
			foreach (Component c in components)
				c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { public bool enabled = true; }
	public class Camera : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		const float degree = System.MathF.PI / 180;
		// Turns in its own space, about z, then x, then y.
		public void Rotate(Vector3 eulers) => rotation.q *= N.Quaternion.CreateFromYawPitchRoll(eulers.y * degree, eulers.x * degree, eulers.z * degree);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		N.Vector3 v => new(x, y, z);
		public float magnitude => v.Length();
		public void Normalize() => this = magnitude > 1e-5f ? new(N.Vector3.Normalize(v)) : new();
		public static Vector3 operator *(float d, Vector3 a) => new(d * a.v);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.v + b.v);
		public static Vector3 operator *(Quaternion r, Vector3 a) => new(N.Vector3.Transform(a.v, r.q));
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		public static Quaternion identity => new() { q = N.Quaternion.Identity };
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new() { r = 1, g = 1, b = 1, a = 1 };
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public struct AnimatorStateInfo { public bool loop; public float normalizedTime; }

	public class Animator : Component
	{
		Dictionary<string, int> integers = new();
		public AnimatorStateInfo state;
		public bool inTransition;
		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.GetValueOrDefault(name);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => state;
		public bool IsInTransition(int layer) => inTransition;
	}

	// Sums the forces added and keeps the last point one acted at.
	public class Rigidbody : Component
	{
		public Vector3 force, point;
		public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force += force; point = position; }
	}

	// Keys pressed this frame, keys held and axes.
	public static class Input
	{
		public static HashSet<string> pressed = new();
		public static HashSet<KeyCode> held = new();
		public static Dictionary<string, float> axes = new();
		public static bool GetKeyDown(string name) => pressed.Contains(name);
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}

	/// <summary>
	/// NextSingle never returns 1, while Unity's Random.value can return both 0 and 1.
	/// </summary>
	public static class Random { public static float value => System.Random.Shared.NextSingle(); }

	public static class SystemInfo { public static bool supportsImageEffects = true, supportsDepthTextures = true; }

	public class Shader : Object { public bool isSupported = true; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	// What drew it: the source, and the material (none for a copy).
	public class RenderTexture : Texture { public Texture source; public Material material; }

	public class Material : Object
	{
		public Shader shader;
		public Dictionary<string, object> values = new();
		public Material(Shader shader) => this.shader = shader;
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetInt(string name, int value) => values[name] = value;
		public void SetColor(string name, Color value) => values[name] = value;
		public void SetTexture(string name, Texture value) => values[name] = value;
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture destination, Material material = null) =>
			(destination.source, destination.material) = (source, material);
	}
}
