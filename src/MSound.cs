using UnityEngine;

/// <summary>
/// Sound effect played from this object's AudioSource.
/// </summary>
public class MSound : MonoBehaviour
{
	public void play()
	{
		GetComponent<AudioSource>().Play();
	}
}
