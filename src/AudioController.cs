/*
 * Plays one of two clips from this object's AudioSource: index 0 for drinking and index 1 for
 * pouring.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {


    AudioSource audioSource;
    public AudioClip[] audioClips;

	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
	}

    public void PlayDrink()
    {
        // A request made while a clip is playing is dropped, not queued or used to restart the
        // clip.
        if (!audioSource.isPlaying)
        {
            audioSource.clip = audioClips[0];
            audioSource.Play();
        }
    }

    public void PlayPouring()
    {
        if (!audioSource.isPlaying)
        {
            audioSource.clip = audioClips[1];
            audioSource.Play();
        }
    }
}
