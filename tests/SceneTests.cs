/*
 * Drives the scene the way the console does: each test rebuilds the world with Program.Scene,
 * sends button names to Root and runs frames, then reads state back through Find, tags and
 * components. Send runs 0.1 s of frames after each message, so Start, Update, due Invokes and
 * coroutine steps have run before the assertions. Scene empties the static world and PlayerPrefs
 * first, so a test sees nothing left by earlier tests, but two tests must never run at once.
 */
using System.IO;
using System.Linq;
using BigGustave;
using UnityEngine;
using Xunit;

// One class: the stand-in's world is static, so the tests run one after another.
public class SceneTests
{
	static GameObject F(string n) => GameObject.Find(n);
	static void Send(string m) { F("Root").SendMessage(m); Program.Run(0.1f); }
	/// <summary>
	/// The first frame of the 0.1 s runs every Start once, so the scene is in its opening state
	/// before a test asserts.
	/// </summary>
	static void Start() { Program.Scene(); Program.Run(0.1f); }
	/// <summary>
	/// Stop does not clear the clip, so this gives the last sound ever played on n, or null if none
	/// was.
	/// </summary>
	static string Played(string n) => F(n).GetComponent<AudioSource>().clip?.name;
	static bool Touch => F("Root").GetComponent<Root>().TouchIs();
	static bool Webcam => ((WebCamTexture)F("WebTexture").GetComponent<Renderer>().material.mainTexture).isPlaying;
	static Color32 Sprite(int i) => F($"BT_SC_0{i}").GetComponent<UISprite>().color;
	/// <summary>
	/// Only active objects are listed, so this shows which models are still shown.
	/// </summary>
	static string[] Dinos => GameObject.FindGameObjectsWithTag("Dino").Select(g => g.name).ToArray();
	static Animator Ani => GameObject.FindGameObjectWithTag("Dino").GetComponent<Animator>();

	[Fact]
	public void SceneStart()
	{
		Start();
		Assert.Null(F("P_Payment"));
		Assert.Equal(new[] { "A00" }, Dinos);
		Assert.Equal("Pose00", Ani.state);
		// The chosen pose button gets alpha 200 and the others alpha 120, as Sprite(5) below
		// shows.
		Assert.Equal(new Color32(125, 225, 255, 200), Sprite(1));
		Assert.Equal(new Color32(100, 100, 100, 120), Sprite(5));
		Assert.Null(F("Lock"));
		Assert.True(Webcam);
		var r = F("UICam").GetComponent<UIRoot>();
		Assert.Equal((640, 640, 1280), (r.manualHeight, r.minimumHeight, r.maximumHeight));
		// The key is set after Scene, because Scene clears PlayerPrefs, and before any frame, so
		// Root's Start sees it.
		Program.Scene();
		PlayerPrefs.SetString("Lock", "Lock");
		Program.Run(0.1f);
		Assert.Null(F("BT_Store"));
		Assert.Equal(new Vector3(0, 30, 0), F("ScrollMove").transform.localPosition);
		Assert.Equal(new Vector3(-60, 250, 0), F("BT_Front").transform.localPosition);
		Send("SC_02");
		Assert.Null(F("Lock"));
	}

	[Fact]
	public void ChooseModel()
	{
		Start();
		Send("Pose03");
		Send("SC_02");
		Assert.Equal(new[] { "A02" }, Dinos);
		Assert.Equal(new Color32(125, 225, 255, 200), Sprite(1));
		// Without the saved Lock key, choosing model 2 shows Lock; with the key, as in SceneStart,
		// it stays hidden.
		Assert.NotNull(F("Lock"));
		Assert.Equal(new Vector3(0, 0, 0), F("PackGroup").transform.localPosition);
		Send("SC_14");
		Assert.Null(F("Lock"));
		Send("SC_11");
		Assert.Equal(new[] { "A11" }, Dinos);
		Assert.Equal(new Vector3(70, 0, 0), F("PackGroup").transform.localPosition);
		// Both alphas are bytes, so a sum of 0 means both pose buttons 4 and 5 have alpha 0 after
		// model 11.
		Assert.Equal(0, Sprite(4).a + Sprite(5).a);
	}

	[Fact]
	public void ChoosePose()
	{
		Start();
		// DinoRot is given a playing sound so the test can see that choosing a pose stops it.
		F("DinoRot").GetComponent<AudioSource>().PlayOneShot(new AudioClip());
		Send("Pose03");
		Assert.Equal("Pose03", Ani.state);
		Assert.Equal(new Color32(125, 225, 255, 200), Sprite(4));
		Assert.Equal(new Color32(100, 100, 100, 120), Sprite(1));
		Assert.False(F("DinoRot").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Pause()
	{
		Start();
		Send("Pause");
		Assert.Equal(0, Ani.speed);
		Send("Pause");
		Assert.Equal(1, Ani.speed);
		// Pausing and then choosing a model brings the speed back to 1.
		Send("Pause");
		Send("SC_00");
		Assert.Equal(1, Ani.speed);
	}

	[Fact]
	public void Photo()
	{
		Start();
		Send("GoStore");
		// With the store open, Play_Cam changes nothing: the mask stays 512 and no sound plays.
		Send("Play_Cam");
		Assert.Equal(512, F("UICam").GetComponent<Camera>().cullingMask);
		Assert.Null(Played("Root"));
		Send("ExitStore");
		// The files already there are noted so that the one new PNG can be found by difference.
		var before = Directory.Exists("AnimalCam") ? Directory.GetFiles("AnimalCam") : new string[0];
		// Sent without running frames, so the hidden UI and shutter sound are checked before any
		// frame.
		F("Root").SendMessage("Play_Cam");
		Assert.Equal(0, F("UICam").GetComponent<Camera>().cullingMask);
		Assert.Equal("S_Cam", Played("Root"));
		// The Save coroutine first yields WaitForEndOfFrame; this one frame resumes it, and it
		// writes the PNG.
		Engine.Frame();
		var png = Png.Open(Directory.GetFiles("AnimalCam").Except(before).Single());
		// The picture takes the screen size, which Engine.Clear set to 1080x1920.
		Assert.Equal((1080, 1920), (png.Width, png.Height));
		// The mask is still 0 after about 0.92 s and back to 512 after about 1.12 s, so the UI
		// comes back in between.
		Program.Run(0.9f);
		Assert.Equal(0, F("UICam").GetComponent<Camera>().cullingMask);
		Program.Run(0.2f);
		Assert.Equal(512, F("UICam").GetComponent<Camera>().cullingMask);
		Assert.True(Touch && Webcam);
	}

	[Fact]
	public void Shadow()
	{
		Start();
		Send("GoShadow");
		Assert.Null(F("Shadow"));
		Assert.Equal("OFF", F("BT_Shadow").GetComponent<UILabel>().text);
		Send("GoShadow");
		Assert.NotNull(F("Shadow"));
		Assert.Equal("ON", F("BT_Shadow").GetComponent<UILabel>().text);
	}

	[Fact]
	public void Store()
	{
		Start();
		Send("GoStore");
		Assert.False(Touch || Webcam);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(F("P_Payment"));
		Send("GoShadow");
		Assert.Equal("ON", F("BT_Shadow").GetComponent<UILabel>().text);
		Send("ExitStore");
		Assert.Null(F("P_Payment"));
		Assert.True(Touch && Webcam);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Exit()
	{
		Start();
		Send("GoStore");
		Send("ExitOn");
		Assert.Null(F("P_Payment"));
		Assert.Null(Played("Root"));
		Send("ExitOff");
		Assert.True(Touch);
		Assert.Equal(1, Time.timeScale);
		Send("ExitOn");
		Assert.Equal("S_Flip", Played("Root"));
		Assert.Equal(0, Time.timeScale);
		// GoExit does not quit at once: quitting comes after more than 0.1 s and at most 0.3 s of
		// frames.
		F("Root").SendMessage("GoExit");
		Program.Run(0.1f);
		Assert.False(Application.hasQuit);
		Program.Run(0.2f);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void Layout()
	{
		Start();
		// Each pair is a screen height at width 800 and the orthographicSize expected for it,
		// compared to three decimals.
		foreach (var (h, size) in new[] { (1040, 1.4f), (1160, 1.433f), (1240, 1.466f), (1360, 1.5f), (1760, 1.9f) })
		{
			Screen.SetResolution(800, h, false);
			Program.Run(0.02f);
			Assert.Equal(size, F("UICam").GetComponent<Camera>().orthographicSize, 3);
			// The right button sits at y = -h/8 with integer division, so h = 1360 gives (100,
			// -170, 0).
			Assert.Equal(new Vector3(100, -h / 8, 0), F("P_BT_R").transform.localPosition);
		}
		// A landscape screen gives size 1 and leaves the left button at the origin.
		Screen.SetResolution(1920, 1080, false);
		Program.Run(0.02f);
		Assert.Equal(1, F("UICam").GetComponent<Camera>().orthographicSize);
		Assert.Equal(new Vector3(0, 0, 0), F("P_BT_L").transform.localPosition);
	}
}
