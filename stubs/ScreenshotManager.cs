// Stand-in for the ScreenshotManager plug-in, which saves the screen into the device's photo album.
// The renderer is a stand-in too, so the picture is a blank PNG of the screen's size.
using System.Collections;
using System.IO;
using BigGustave;
using UnityEngine;

public static class ScreenshotManager
{
	public static IEnumerator Save(string fileName, string albumName, bool callback)
	{
		yield return new WaitForEndOfFrame();
		string dir = Path.Combine(Application.persistentDataPath, albumName), path;
		int n = 0;
		Directory.CreateDirectory(dir);
		do path = Path.Combine(dir, $"{fileName}_{++n}.png"); while (File.Exists(path));
		File.WriteAllBytes(path, PngBuilder.Create(Screen.width, Screen.height, false).Save());
	}
}
