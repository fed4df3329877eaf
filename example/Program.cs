// The start: plays the engine's part. It builds the levels from the scripts, loads level1 and runs
// frames at 60 fps, a line of standard input a frame (see the README), printing a line after each.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Names the GUITexture objects whose alphas each printed line lists, in this order. Level1
	/// builds only the first five from this array, so "Fader" and "Menu info" are found through its
	/// own Make calls under the same names.
	/// </summary>
	static readonly string[] textures = { "Intro text 1", "Intro text 2", "Intro text 3", "Intro text 4", "Intro text 5", "Fader", "Menu info" };

	// Makes a GameObject with the components of the given types and returns the last one.
	static Component Make(string name, bool active, params Type[] types)
	{
		GameObject g = new GameObject(name);
		// Aggregate starts from the transform, so with no types the result is that transform, as
		// for "Hero". Each AddComponent result replaces the previous one.
		Component last = types.Aggregate((Component)g.transform, (c, type) => g.AddComponent(type));
		// This is set after the components are added, so their Awake has already run even on an
		// inactive object, while Start waits because Engine skips inactive objects.
		g.active = active;
		return last;
	}

	static T Find<T>(string name) where T : Component
	{
		GameObject g = Engine.scene.Find(o => o.name == name);
		// Takes the first GameObject with that name in scene order, and gives null when there is
		// none or it has no T.
		return g == null ? null : (T)g.GetComponent(typeof(T));
	}

	static void Level1()
	{
		// GUItest, the last type listed, is what comes back; the other components on the same
		// object are reached through GetComponent.
		GUItest intro = (GUItest)Make("Main Camera", true, typeof(Camera), typeof(AudioSource), typeof(PlatformCamera), typeof(CameraAspectRatio), typeof(capture), typeof(GUItest));
		PlatformCamera follow = (PlatformCamera)intro.GetComponent(typeof(PlatformCamera));
		follow.Hero = Make("Hero", true).transform;
		follow.playIntro = Make("Intro", false).gameObject;
		follow.depremSonrasi = Make("After quake", false).gameObject;
		intro.muzik_baslasin = Make("Music", false, typeof(dontdestroyonload)).gameObject;
		// i counts from 0 over the first five names, so only "Intro text 1" starts active.
		GUITexture[] texts = textures.Take(5).Select((name, i) => (GUITexture)Make(name, i == 0, typeof(GUITexture))).ToArray();
		intro.guiObject1 = texts[0];
		intro.guiObject2 = texts[1];
		intro.guiObject3 = texts[2];
		intro.guiObject4 = texts[3];
		intro.guiObject5 = texts[4];
		Make("FPS", true, typeof(GUIText), typeof(FramesPerSecond));
		Make("Gang", true, typeof(Animation), typeof(konami));
		Make("Fader", true, typeof(GUITexture), typeof(fadingin));
		Make("Menu info", true, typeof(GUITexture), typeof(menu_information));
	}

	public static void Main(string[] args)
	{
		// Both a width and a height must be given. With a single argument the 1280 by 720 default
		// stays.
		Screen.currentResolution = new Resolution { width = args.Length > 1 ? int.Parse(args[0]) : 1280, height = args.Length > 1 ? int.Parse(args[1]) : 720 };
		Engine.levels["level1"] = Level1;
		Engine.levels["finish"] = () => Make("Finish", true, typeof(GameFinish));
		Engine.Load("level1");
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			GameObject[] before = Engine.scene.ToArray();
			int frames = 1;
			// A blank or all-space line splits to no words, so FirstOrDefault gives null and the
			// line just runs one frame.
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					// Seconds at 60 frames a second, truncated: "wait 0.5" runs 30 frames, and
					// "wait 0.01" gives 0.6, which truncates to 0, so no frame runs.
					frames = (int)(float.Parse(words[1]) * 60);
					break;
				case "click":
					// Engine clears click at the end of each frame, so a click lasts for this
					// line's single frame.
					Engine.click = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					break;
				case "hero":
					// Throws a NullReferenceException when no object named "Hero" is in the scene.
					Find<Transform>("Hero").position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
					break;
				case "load":
					// This only queues the level; the switch happens at the end of this line's
					// frame, before the line is printed.
					Application.LoadLevel(words[1]);
					break;
				default:
					// Any other line is a list of key names, each parsed case-sensitively to a
					// KeyCode, so an unknown name throws. All of them reach the next frame
					// together.
					Engine.keys.AddRange(words.Select(Enum.Parse<KeyCode>));
					break;
			}
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame();
			}
			Camera camera = Find<Camera>("Main Camera");
			// The camera is tested through Object's implicit bool, so a destroyed camera counts as
			// missing and zeros are printed.
			Vector3 at = camera ? camera.transform.position : default(Vector3);
			Rect rect = camera ? camera.rect : default(Rect);
			// A texture that is not in the scene yields null, which Join prints as an empty field
			// between slashes.
			string alphas = string.Join("/", textures.Select(name => Find<GUITexture>(name)?.color.a));
			Console.WriteLine($"t={Time.time:0.00} level={Engine.loadedLevel} camera=({at.x:0.##}, {at.y:0.##}, {at.z:0.##}) rect=({rect.x}, {rect.y}, {rect.width}, {rect.height}) fps='{Find<GUIText>("FPS")?.text}' alphas={alphas} music={Engine.scene.Find(o => o.name == "Music")?.active} audio={camera?.audio.played} devam={PlatformCamera.devam} anim={Animation.played} gui='{string.Join("', '", Engine.drawn)}'");
			// The whole scene is listed only when the frame added an object, as after a level
			// load, because Except compares by reference.
			if (Engine.scene.Except(before).Any())
			{
				Console.WriteLine("loaded: " + string.Join(", ", Engine.scene.Select(o => o.name)));
			}
		}
	}
}
