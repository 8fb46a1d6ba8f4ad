using UnityEngine;

public class CiSound : MonoBehaviour {

	public AudioClip _catSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays the cat clip on this object's AudioSource, replacing any clip set before.
	/// </summary>
	void CiSoundPlay()
	{
		GetComponent<AudioSource>().clip = _catSound;
		GetComponent<AudioSource>().Play();
	}
} // class CiSound
