using UnityEngine;

public class RunningAudioEnemy : MonoBehaviour {
	

	/// <summary>
	/// Static, so the last instance to run Start supplies the source every static call uses.
	/// </summary>
	static AudioSource audioSource;


	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public static void PlaySoundRunning()
	{
		// While all sound is muted, nothing is played.
		if(!MuteAllSound.isMuteAll)
		{
			audioSource.Play ();
			audioSource.mute = false;	
		}
		
	}

	public static void StopSoundRunning()
	{
		if(!MuteAllSound.isMuteAll)
		{
			audioSource.Stop ();
		}

	}
}
