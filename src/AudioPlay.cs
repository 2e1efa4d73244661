using UnityEngine;

/// <summary>
/// Sits on DinoRot: stops its sound when a pose is chosen.
/// </summary>
public class AudioPlay : MonoBehaviour
{
	public void AudioStop()
	{ audio.Stop(); }
}
