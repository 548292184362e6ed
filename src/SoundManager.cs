/*
 * Plays the game's sound effects from one persistent object, choosing clips by the saved sound
 * mode. Init loads 26 note clips and four effect clips, builds a pool of 15 audio sources and
 * picks a random song. Each click method takes the front source from the pool, plays a clip on it
 * and puts it at the back. In piano mode correct taps step through the song one note at a time,
 * and ChangeSoundMode cycles the mode and saves it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	private static SoundManager instance = null;
	/// <summary>
	/// Returns the scene's SoundManager or creates one on a new object; AddComponent runs Awake at
	/// once, so the new one registers itself and loads its clips before it is returned.
	/// </summary>
	public static SoundManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(SoundManager)) as SoundManager;
				if (instance == null) {
					instance = new GameObject ("SoundManager").AddComponent<SoundManager> ();
				}
			}
			return instance;
		}
	}
	//筹备音效资源
	List<AudioClip> PianoClips;
	AudioClip error_pianoClip;
	AudioClip errorClip;
	AudioClip cheerClip;
	AudioClip touchClip;
	Queue<GameObject> SoundSources;
	List<string> Songs;
	/// <summary>
	/// Cycles None to Piano to Normal and back to None, and saves the new mode at once so Init
	/// reads it back on the next load.
	/// </summary>
	public void ChangeSoundMode ()
	{
		if (CurrentSoundMode == SoundMode.None)
			CurrentSoundMode = SoundMode.Piano;
		else if (CurrentSoundMode == SoundMode.Piano)
			CurrentSoundMode = SoundMode.Normal;
		else if (CurrentSoundMode == SoundMode.Normal)
			CurrentSoundMode = SoundMode.None;
		SaveManager.SetSoundMode (CurrentSoundMode);
	}
	char[] CurrentSong;
	public SoundMode CurrentSoundMode;
	/// <summary>
	/// A second copy, such as one in a reloaded scene, is destroyed and returns before Init, so
	/// clips and sources are loaded only once.
	/// </summary>
	void Awake ()
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
			return;
		}
		Init ();
		
	}
	void Init ()
	{
		CurrentSoundMode = SaveManager.GetSoundMode ();
		PianoClips = new List<AudioClip> ();
		// 97 is 'a', so i = 0 loads Sound/a and i = 25 loads Sound/z; each list index matches the
		// letter's place in the alphabet.
		for (int i = 0; i < 26; i++) { 
			char N = (char)(97 + i );
			PianoClips.Add (Resources.Load ("Sound/" + N, typeof(AudioClip)) as AudioClip);
		}
		error_pianoClip = Resources.Load ("Sound/error_piano", typeof(AudioClip)) as AudioClip;
		errorClip = Resources.Load ("Sound/error", typeof(AudioClip)) as AudioClip;
		cheerClip = Resources.Load ("Sound/cheer", typeof(AudioClip)) as AudioClip;
		touchClip = Resources.Load ("Sound/touch", typeof(AudioClip)) as AudioClip;
		SoundSources = new Queue<GameObject> ();
		// Fifteen child sources let up to 15 sounds overlap; since each play requeues its source
		// at the back, a 16th overlapping sound cuts off the oldest one.
		for (int i = 0; i < 15; i++) {
			GameObject obj = new GameObject (i.ToString ());
			obj.AddComponent<AudioSource> ();
			obj.transform.parent = transform;
			SoundSources.Enqueue (obj);
		}
		Songs = new List<string> ();
		// Each song is a string of capital letters, one per note; a letter minus 65 ('A') is its
		// index into PianoClips.
		Songs.Add ("JJKLLKJIHHIJJIIJJKLLKJIHHIJIHHIIJHIJKJHIJKJIHIEJJKLLKJIHHIJIHH");
		Songs.Add ("OOSSTTSRRQQPPOSSRRQQPSSRRQQPOOSSTTSRRQQPPO");
		Songs.Add ("ABCAABCACDECDEEFEDCAEFEDCABEABEA");
		Songs.Add ("SQRSQRSLMNOPQRQOPQOPQJKLMNONMONMLKLKJKLMNOMONONONLMNOPQRSQRSQRSLMNOPQRQOPQOPQJKLMNONMONMLKLKJKLONOMONONONLMNOPQRS");
		Songs.Add ("QPNPSQPQNPQPNMLJPNMMNPPQNMLPNMLJI");
		Songs.Add ("LLMLONLLMLPOLLSQONMRRQOPOSSTSVUSSTSWVSSZXVUTYYXVWVHIJJIJKJIGEFGHHIJJMLJLJLMMMLKJKLLKJJKKLKHIHIJJIJKJIGEFGHHIJJMLJLJLMMMLKJKLLKJJKJHIHHHEFGHHIJHEEDDFEDEEFFGJIIHGHHHFEFGEEEJIHHIJHLJJLMMNOLJJJLMMMKMNMLKLJJKJKLMLLEJIHHIJHLJJLMMNONJJJLMMMKMNMLJIHJKJKLMLLJIHH");
		Songs.Add ("QPQPQNPOMHJMNJLNOJQPQPQNPOMHJMNJONMNOPQLRQPKQPOJPONNJQQQQPQPQNPOMHJMNJLNOJQPQPQNPOMHJMNJONMORQQPPRTSRQPONMMLMNOPPQRMOPNOPQSPNOPQSPNQQQQQP");
		CurrentSong = Songs [Random.Range (0, Songs.Count)].ToCharArray ();
	}
	int PianoClipIndex;
	public void ResetPianoClips ()
	{
		PianoClipIndex = 0;
		CurrentSong = Songs [Random.Range (0, Songs.Count)].ToCharArray ();
	}
	public void BlockOnClickRight ()
	{
		switch (CurrentSoundMode) {
		
		case SoundMode.None:
			break;
		case SoundMode.Normal:
			{				
				GameObject temp = SoundSources.Dequeue ();
				temp.GetComponent<AudioSource> ().clip = touchClip;
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		// Default covers Piano mode: each correct tap plays the next note of the current song.
		default:
			{				
				GameObject temp = SoundSources.Dequeue ();
				// After the last note the index equals the length, so a new random song, possibly
				// the same one, is chosen and the index goes back to 0 before a note is read.
				if (PianoClipIndex == CurrentSong.Length) {
					ResetPianoClips ();
				}
				
				// Example: 'J' is 74, and 74 minus 65 gives 9, which is the clip from Sound/j.
				temp.GetComponent<AudioSource> ().clip = PianoClips [CurrentSong [PianoClipIndex] - 65];
				PianoClipIndex++;
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		}
	}
	public void BlockOnClickWrong ()
	{
		switch (CurrentSoundMode) {
		
		case SoundMode.None:
			break;
		case SoundMode.Normal:
			{				
				GameObject temp = SoundSources.Dequeue ();
				temp.GetComponent<AudioSource> ().clip = errorClip;
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		default:
			{				
				GameObject temp = SoundSources.Dequeue ();
				temp.GetComponent<AudioSource> ().clip = error_pianoClip;
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		}
	}
	public void ButtonOnClick ()
	{
		switch (CurrentSoundMode) {
		
		case SoundMode.None:
			break;
		case SoundMode.Normal:
			{				
				GameObject temp = SoundSources.Dequeue ();
				temp.GetComponent<AudioSource> ().clip = touchClip;
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		default:
			{				
				GameObject temp = SoundSources.Dequeue ();
				// Buttons in piano mode play a random note and do not advance the song.
				temp.GetComponent<AudioSource> ().clip = PianoClips [Random.Range (0, PianoClips.Count)];
				temp.GetComponent<AudioSource> ().loop = false;
				temp.GetComponent<AudioSource> ().Play ();
				SoundSources.Enqueue (temp);				
				break;
			}
		}
	}
	/// <summary>
	/// Cheer plays in every sound mode, even None.
	/// </summary>
	public void Cheer ()
	{
		GameObject temp = SoundSources.Dequeue ();
		temp.GetComponent<AudioSource> ().clip = cheerClip;
		temp.GetComponent<AudioSource> ().loop = false;
		temp.GetComponent<AudioSource> ().Play ();
		SoundSources.Enqueue (temp);
	}
	
}
