using UnityEngine;

/// <summary>
/// Background sound: plays or stops the object's AudioSource.
/// </summary>
public class Audio : MonoBehaviour {

	public void PlaySound()
	{
		GetComponent<AudioSource>().Play();
	}

	public void StopSound()
	{
		GetComponent<AudioSource>().Stop();
	}
}
