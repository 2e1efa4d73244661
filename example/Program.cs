// The engine's part: builds the scene, runs its frames and sends typed button presses to Root,
// as Unity and NGUI would. "WIDTHxHEIGHT" turns the screen; any other line is a button name.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Scene()
	{
		// Engine.Clear empties the object list, pending Invokes, coroutines and PlayerPrefs, and
		// resets the clock, timeScale, the quit flag and a 1080x1920 screen, so Scene can be
		// called again on a used world.
		Engine.Clear();
		new GameObject("Root", typeof(AudioSource), typeof(Root));
		// The tests expect this mask of 512 to be back once a photo has been taken.
		new GameObject("UICam", typeof(Camera), typeof(UIRoot), typeof(UICam)).GetComponent<Camera>().cullingMask = 512;
		// All 18 models share the Dino tag; after the first frames the tests find only A00 still
		// active.
		for (int i = 0; i < 18; i++) new GameObject($"A{i:00}", typeof(Animator), typeof(Dino)).tag = "Dino";
		new GameObject("BT_Shadow", typeof(UILabel)).GetComponent<UILabel>().text = "ON";
		for (int i = 1; i <= 5; i++) new GameObject($"BT_SC_0{i}", typeof(UISprite));
		foreach (var n in "P_BT_L P_BT_R Shadow P_Payment BT_Store ScrollMove BT_Front PackGroup Lock".Split(' ')) new GameObject(n);
		new GameObject("DinoRot", typeof(AudioSource), typeof(AudioPlay));
		new GameObject("WebTexture", typeof(Renderer), typeof(DeviceCam));
	}
	public static void Run(float seconds)
	{
		// Whole frames of Engine.Step (0.02 s) are run until the time is covered: 1.5 s gives
		// about 75 frames, and float rounding can add one more.
		for (float t = 0; t < seconds; t += Engine.Step) Engine.Frame();
	}
	static string Show()
	{
		var d = GameObject.FindGameObjectWithTag("Dino");
		var a = d.GetComponent<Animator>();
		var c = GameObject.Find("UICam").GetComponent<Camera>();
		var w = (WebCamTexture)GameObject.Find("WebTexture").GetComponent<Renderer>().material.mainTexture;
		// Each pose button becomes one character by its alpha: 200 (the chosen pose in the tests)
		// gives '#', 0 gives '-', any other alpha, such as 120, gives '.'.
		string poses = string.Concat(Enumerable.Range(1, 5).Select(i => GameObject.Find($"BT_SC_0{i}").GetComponent<UISprite>().color.a switch { 200 => '#', 0 => '-', _ => '.' }));
		return $"{d.name} {a.state} speed {a.speed} poses [{poses}] lock {(GameObject.Find("Lock") ? "shown" : "hidden")}"
			+ $" store {(GameObject.Find("P_Payment") ? "shown" : "hidden")} shadow {GameObject.Find("BT_Shadow").GetComponent<UILabel>().text}"
			+ $" mask {c.cullingMask} size {c.orthographicSize} L{GameObject.Find("P_BT_L").transform.localPosition} R{GameObject.Find("P_BT_R").transform.localPosition}"
			+ $" timeScale {Time.timeScale} webcam {(w.isPlaying ? "on" : "off")}{(Application.hasQuit ? " quit" : "")}";
	}
	public static void Main()
	{
		Scene(); Run(1.5f); Console.WriteLine(Show());
		// Reading stops at the end of input, or once Application.Quit has been called during the
		// frames that follow a line.
		for (string l; !Application.hasQuit && (l = Console.ReadLine()) != null; )
		{
			// "800x1200" splits into two ints and only changes the resolution, windowed; anything
			// else, such as "Pose03", is trimmed and sent to Root as a method name, and a name
			// with no method prints a no-receiver line.
			var wh = l.Split('x');
			if (wh.Length == 2 && int.TryParse(wh[0], out int w) && int.TryParse(wh[1], out int h)) Screen.SetResolution(w, h, false);
			else GameObject.Find("Root").SendMessage(l.Trim());
			Run(1.5f); Console.WriteLine(Show());
		}
	}
}
