using UnityEngine;

/// <summary>
/// Sits on WebTexture: shows the device's camera on its material, paused while the store is open.
/// </summary>
public class DeviceCam : MonoBehaviour
{
	WebCamTexture CamTex;
	void Start ()
	{
		CamTex=new WebCamTexture();
		renderer.material.mainTexture=CamTex;CamTex.Play();
	}
	public void CamOn()
	{ CamTex.Play(); }
	public void CamPause()
	{ CamTex.Pause(); }
}
