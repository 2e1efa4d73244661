using UnityEngine;

/// <summary>
/// Sits on each model (A00 to A17): plays its poses on its Animator, pauses it, and freezes the
/// scene while a dialog is open (TouchOff) until TouchOn.
/// </summary>
public class Dino : MonoBehaviour
{
	public void Pose00()
	{ GetComponent<Animator>().Play("Pose00"); }
	public void Pose01()
	{ GetComponent<Animator>().Play("Pose01"); }
	public void Pose02()
	{ GetComponent<Animator>().Play("Pose02"); }
	public void Pose03()
	{ GetComponent<Animator>().Play("Pose03"); }
	public void Pose04()
	{ GetComponent<Animator>().Play("Pose04"); }
	public void Pause()
	{
		Animator Ani=GetComponent<Animator>();
		Ani.speed=(Ani.speed==0)?1:0;
	}
	public void PauseReset()
	{ GetComponent<Animator>().speed=1; }
	public void TouchOn()
	{ Time.timeScale=1f; }
	public void TouchOff()
	{ Time.timeScale=0f; }
}
