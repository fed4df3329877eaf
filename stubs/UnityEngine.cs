// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// scripts call, and a few marked "Host:" with which the example and the tests play the engine's
// part (loading levels, feeding input, running frames). No renderer stands behind it:
// Camera.Render and ReadPixels move no pixels, so a texture stays black; EncodeToPNG encodes the
// texture's own pixels through StbImageWriteSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageWriteSharp;

namespace UnityEngine
{
	// Host: the scene, the input of the next frame, the levels and the frame loop.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<KeyCode> keys = new List<KeyCode>();
		public static Vector3? click;
		public static List<string> drawn = new List<string>();
		public static string loadedLevel;
		internal static string nextLevel;
		internal static List<Coroutine> coroutines = new List<Coroutine>();

		public static void Reset()
		{
			scene.Clear();
			coroutines.Clear();
			keys.Clear();
			click = null;
			nextLevel = loadedLevel = null;
			Time.time = 0;
		}

		public static void Frame()
		{
			// Time advances by a fixed 1/60 per frame and ignores timeScale in this stub, unlike
			// Unity, where deltaTime follows real frame time and timeScale scales both time and
			// deltaTime.
			Time.time += Time.deltaTime;
			Animation.played = null;
			for (MonoBehaviour b; (b = Behaviours().Find(m => !m.started)) != null; )
			{
				b.started = true;
				IEnumerator routine = Send(b, "Start") as IEnumerator;
				if (routine != null)
				{
					b.StartCoroutine(routine);
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(m => m.started))
			{
				Send(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || c.done)
				{
					coroutines.Remove(c);
				}
				else if (c.Ready())
				{
					c.Step();
				}
			}
			foreach (KeyCode key in keys.Concat(new[] { KeyCode.None }))
			{
				Event.current = new Event { isKey = key != KeyCode.None, keyCode = key };
				drawn.Clear();
				Behaviours().ForEach(b => Send(b, "OnGUI"));
			}
			keys.Clear();
			click = null;
			if (nextLevel != null)
			{
				Load(nextLevel);
			}
		}

		// Every GameObject not passed to DontDestroyOnLoad leaves, then the level's builder runs.
		public static void Load(string level)
		{
			foreach (GameObject g in scene.Where(g => !g.kept).ToArray())
			{
				Object.Destroy(g);
			}
			loadedLevel = level;
			nextLevel = null;
			levels[level]();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return scene.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		internal static object Send(Component c, string message)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(c, null);
		}
	}

	public class Object
	{
		bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destruction takes effect at once in this stub, unlike Unity, which delays it until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			Component c = obj as Component;
			if (g != null)
			{
				Engine.scene.Remove(g);
				g.components.ForEach(k => k.destroyed = true);
			}
			if (c != null)
			{
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>
		/// Only a GameObject is accepted in this stub, and a Component throws an
		/// InvalidCastException, unlike Unity, which keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool active = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Send(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float wakeAt;

		internal void Step()
		{
			done = !routine.MoveNext();
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (!done && wait != null)
			{
				wakeAt = Time.time + wait.seconds;
			}
		}

		internal bool Ready()
		{
			Coroutine inner = routine.Current as Coroutine;
			return inner != null ? inner.done : Time.time >= wakeAt;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;

		public void Render()
		{
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Material : Object
	{
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		// Host: whether Play was called.
		public bool played;

		public void Play()
		{
			played = true;
		}
	}

	public class Animation : Behaviour
	{
		// Host: the animation played in the current frame.
		public static string played;

		public void Play(string animation)
		{
			played = animation;
		}
	}

	public class RenderTexture : Object
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth)
		{
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		int width;
		int height;
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray();
		}
	}

	public class GUIStyle
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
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
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black = new Color(0, 0, 0, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60;
		public static float timeScale = 1;
		// Host: the game time.
		public static float time;
	}

	public static class Screen
	{
		public static int width, height;
		// Host: whether the screen is full screen.
		public static bool fullScreen;
		static Resolution monitor;

		// Host: the monitor's resolution; setting it puts a window of that size on it.
		public static Resolution currentResolution
		{
			get { return monitor; }
			set
			{
				monitor = value;
				SetResolution(value.width, value.height, false);
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		public static bool anyKeyDown { get { return Engine.keys.Count > 0; } }

		public static bool GetKeyDown(string name)
		{
			return Engine.keys.Exists(k => k.ToString().ToLower() == name);
		}
	}

	public class Event
	{
		public static Event current;
		public bool isKey;
		public KeyCode keyCode;
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Engine.drawn.Add(text);
		}

		// True when the frame's click, in GUI coordinates from the top left, falls inside.
		public static bool Button(Rect position, string text)
		{
			Engine.drawn.Add(text);
			Vector3 p = Engine.click.GetValueOrDefault();
			return Engine.click.HasValue && !Event.current.isKey && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height;
		}
	}

	public static class Application
	{
		/// <summary>
		/// dataPath is the working directory in this stub, unlike Unity, where it is the game's
		/// data folder.
		/// </summary>
		public static string dataPath = Environment.CurrentDirectory;

		// The level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}
	}
}
