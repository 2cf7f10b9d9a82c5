/*
 * Plays one-shot sound effects on the singleton's AudioSource, taking the clip at the Audio
 * value's index in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public enum Audio {
	SeDeath
}

public class AudioManager : Cross.Singleton<AudioManager> {

	// Indexed by Audio.
	[SerializeField]
	private List<AudioClip> audioClipList;
	[SerializeField]
	private AudioSource audioSource;

	public static void Play(Audio audio) {
		Instance.audioSource.PlayOneShot (Instance.audioClipList [(int)audio]);
	}
}
