using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: the tests of this one class run one at a time.
public class ScriptTests
{
	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
	}

	static Component Make(string name, params Type[] types)
	{
		GameObject g = new GameObject(name);
		// Returns the last added component, or the transform when no types are given.
		return types.Aggregate((Component)g.transform, (c, type) => g.AddComponent(type));
	}

	/// <summary>
	/// The expected rects keep 16:9 inside the screen. At 2560 by 1080 the screen is wider, so the
	/// width is (16/9)/(2560/1080) = 0.75 and x = (1 - 0.75) / 2 = 0.125. At 1280 by 1024 the
	/// height is 1.25 / (16/9) = 0.703125 and y = 0.1484375.
	/// </summary>
	[Theory]
	[InlineData(2560, 1080, 0.125f, 0f, 0.75f, 1f)]
	[InlineData(1280, 1024, 0f, 0.1484375f, 1f, 0.703125f)]
	public void CameraAspectRatioKeepsSixteenByNine(int width, int height, float x, float y, float w, float h)
	{
		Engine.Reset();
		Screen.currentResolution = new Resolution { width = width, height = height };
		Camera camera = (Camera)Make("Main Camera", typeof(CameraAspectRatio)).GetComponent(typeof(Camera));
		Engine.Frame();
		Assert.Equal(new[] { x, y, w, h }, new[] { camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height });
	}

	[Fact]
	public void FramesPerSecondShowsTheAverageOrDisablesItself()
	{
		Engine.Reset();
		GUIText text = (GUIText)Make("FPS", typeof(GUIText), typeof(FramesPerSecond)).GetComponent(typeof(GUIText));
		Run(30);
		// Thirty frames at a fixed 1/60 second each give an average of 60 frames a second.
		Assert.Equal("fps. 60.00", text.text);
		Assert.Equal(Color.black, text.material.color);
		// The console is redirected so the script's warning about the missing GUIText can be read
		// back.
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		Behaviour lone = (Behaviour)Make("Lone", typeof(FramesPerSecond));
		Engine.Frame();
		Assert.Equal("FramesPerSecond needs a GUIText component!", console.ToString().Trim());
		Assert.False(lone.enabled);
	}

	[Fact]
	public void IntroFadesTheTextsInTurnBeforeTheCameraMoves()
	{
		Engine.Reset();
		PlatformCamera.devam = false;
		GUItest intro = (GUItest)Make("Main Camera", typeof(AudioSource), typeof(GUItest));
		GUITexture[] texts = Enumerable.Range(1, 5).Select(i => (GUITexture)Make("Text " + i, typeof(GUITexture))).ToArray();
		texts.Skip(1).ToList().ForEach(t => t.active = false);
		(intro.guiObject1, intro.guiObject2, intro.guiObject3, intro.guiObject4, intro.guiObject5) = (texts[0], texts[1], texts[2], texts[3], texts[4]);
		intro.muzik_baslasin = Make("Music").gameObject;
		intro.muzik_baslasin.active = false;
		float[] shown = new float[5];
		float playing = 0, free = 0;
		// Runs about 31 seconds of frames. For each text it records the first time the text is
		// active at alpha 0.5, for the music the first time the audio has played while Music is
		// active, and the first time devam is true. A zero entry means that thing has not been
		// seen yet.
		while (Time.time < 31)
		{
			Engine.Frame();
			for (int i = 0; i < 5; i++)
			{
				shown[i] = shown[i] == 0 && texts[i].active && texts[i].color.a == 0.5f ? Time.time : shown[i];
			}
			playing = playing == 0 && intro.audio.played && intro.muzik_baslasin.active ? Time.time : playing;
			free = free == 0 && PlatformCamera.devam ? Time.time : free;
		}
		// The first text starts active, so it is seen on the very first frame, at time 1/60.
		Assert.Equal(1f / 60, shown[0]);
		// Being equal to its own sorted order means the texts appeared in turn.
		Assert.Equal(shown.OrderBy(t => t), shown);
		// The music starts no earlier than the fourth text and no later than the camera's release.
		Assert.InRange(playing, shown[3], free);
		Assert.InRange(free, 24.5f, 25.5f);
		Assert.False(texts[0].active || texts[4].active);
		Assert.All(texts, t => Assert.Equal(0, t.color.a));
	}

	[Fact]
	public void GameFinishPlaysAgainOnAClickInsideTheButton()
	{
		Engine.Reset();
		Engine.levels["level1"] = () => { };
		Screen.currentResolution = new Resolution { width = 1280, height = 720 };
		Make("Finish", typeof(GameFinish));
		Engine.click = new Vector3(650, 370, 0);
		Engine.Frame();
		Assert.Equal(new[] { "You got the treasure!", "Play Again!" }, Engine.drawn);
		Assert.Null(Engine.loadedLevel);
		// At 1280 by 720 the click at y 370 missed the button and the one at y 390 hits it. The
		// level loads at the end of that same frame.
		Engine.click = new Vector3(650, 390, 0);
		Engine.Frame();
		Assert.Equal("level1", Engine.loadedLevel);
	}

	/// <summary>
	/// Resets the engine, then puts the hero 1 unit right of and 10 units above the camera, with
	/// the intro object inactive and the after-quake object active.
	/// </summary>
	static PlatformCamera MainCamera(float x)
	{
		Engine.Reset();
		PlatformCamera follow = (PlatformCamera)Make("Main Camera", typeof(PlatformCamera));
		follow.transform.position = new Vector3(x, 0, 0);
		follow.Hero = Make("Hero").transform;
		follow.Hero.position = new Vector3(x + 1, 10, 0);
		follow.playIntro = Make("Intro").gameObject;
		follow.playIntro.active = false;
		follow.depremSonrasi = Make("After quake").gameObject;
		return follow;
	}

	[Fact]
	public void PlatformCameraStartsFullScreenAndWaitsForTheIntro()
	{
		PlatformCamera.devam = false;
		PlatformCamera follow = MainCamera(1000);
		Screen.currentResolution = new Resolution { width = 1600, height = 900 };
		Run(60);
		// The monitor's resolution is set after MainCamera but before the first frame, and the
		// screen ends up full screen at that size.
		Assert.Equal((1600, 900, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.True(follow.playIntro.active);
		Assert.Equal(1000, follow.transform.position.x);
		PlatformCamera.devam = true;
		follow.bittiAgony = true;
		Run(60);
		Assert.Equal(1000, follow.transform.position.x);
		// devam is still true from above and Reset leaves it alone, so a fresh camera leaves the
		// intro object inactive after its first frame.
		follow = MainCamera(1000);
		Engine.Frame();
		Assert.False(follow.playIntro.active);
	}

	/// <summary>
	/// Each row gives a start x, whether the after-quake object is active, and the expected height
	/// above the hero and z after 600 frames.
	/// </summary>
	[Theory]
	[InlineData(1311, false, 1, 17.6f)]
	[InlineData(1000, false, 1, 17.6f)]
	[InlineData(1250, false, 1, 17.6f)]
	[InlineData(1100, false, 2, 21)]
	[InlineData(1100, true, 2, 19)]
	[InlineData(1200, false, 2, 19)]
	public void PlatformCameraFollowsTheHeroByZone(float x, bool afterQuake, float above, float z)
	{
		PlatformCamera.devam = true;
		PlatformCamera follow = MainCamera(x);
		follow.depremSonrasi.active = afterQuake;
		Run(600);
		Vector3 at = follow.transform.position;
		Assert.Equal(x + 1, at.x);
		Assert.Equal(10 + above, at.y, 3);
		Assert.Equal(z, at.z, 3);
	}

	[Fact]
	public void CaptureWritesAScreenshotOnK()
	{
		Engine.Reset();
		// A fresh temporary folder as dataPath keeps files from earlier runs from satisfying the
		// first check.
		Application.dataPath = Directory.CreateTempSubdirectory().FullName;
		string path = Directory.CreateDirectory(Application.dataPath + "/screenshots").FullName + "/screen3.png";
		Make("Main Camera", typeof(Camera), typeof(capture));
		Engine.Frame();
		Assert.False(File.Exists(path));
		Engine.keys.Add(KeyCode.K);
		Engine.Frame();
		byte[] png = File.ReadAllBytes(path);
		// Compares the file's first four bytes and its bytes 16 to 23 with fixed values.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 0, 16, 0, 0, 0, 8, 184 }, png.Take(4).Concat(png.Skip(16).Take(8)));
	}

	[Fact]
	public void DontDestroyOnLoadKeepsItsObjectAcrossLevels()
	{
		Engine.Reset();
		Engine.levels["finish"] = () => { };
		GameObject music = Make("Music", typeof(dontdestroyonload)).gameObject;
		GameObject hero = Make("Hero").gameObject;
		// LoadLevel only queues the level. The following frame destroys every object that is not
		// kept and then runs the empty builder.
		Application.LoadLevel("finish");
		Engine.Frame();
		Assert.Contains(music, Engine.scene);
		Assert.DoesNotContain(hero, Engine.scene);
	}

	[Fact]
	public void FadinginFadesOutOverThreeSeconds()
	{
		Engine.Reset();
		GUITexture texture = (GUITexture)Make("Fader", typeof(GUITexture), typeof(fadingin)).GetComponent(typeof(GUITexture));
		// After 90 frames, 1.5 of the 3 seconds, alpha is 0.25 to two places, halfway down from
		// the 0.5 start. The 91 more frames take game time past 3 seconds, so alpha reaches
		// exactly 0.
		Run(90);
		Assert.Equal(0.25, texture.color.a, 2);
		Run(91);
		Assert.Equal(0, texture.color.a);
	}

	/// <summary>
	/// Feeds one key per frame, as a player pressing the keys in turn.
	/// </summary>
	static void Type(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Engine.keys.Add(key);
			Engine.Frame();
		}
	}

	[Fact]
	public void KonamiCodePlaysTheGangUntilBiter()
	{
		Engine.Reset();
		konami code = (konami)Make("Gang", typeof(Animation), typeof(konami));
		Type(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.B, KeyCode.A);
		// Animation.played is cleared at the start of each frame, so after two more frames it
		// holds only what the last frame played.
		Run(2);
		Assert.Equal("gang(2)", Animation.played);
		code.biter();
		Engine.Frame();
		Assert.Null(Animation.played);
		Engine.Reset();
		Make("Gang", typeof(Animation), typeof(konami));
		// A third leading up arrow breaks the sequence, so nothing plays.
		Type(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.B, KeyCode.A);
		Run(2);
		Assert.Null(Animation.played);
	}

	[Fact]
	public void MenuInformationHidesAtOnce()
	{
		Engine.Reset();
		GUITexture texture = (GUITexture)Make("Menu info", typeof(GUITexture), typeof(menu_information)).GetComponent(typeof(GUITexture));
		Engine.Frame();
		Assert.Equal(0, texture.color.a);
	}
}
