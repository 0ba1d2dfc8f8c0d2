/*
 * Plays the attached sound when sound is enabled, and clears the Animator's mSplash flag to end
 * the splash.
 */
using UnityEngine;

public class ice : MonoBehaviour {
    private AudioSource mAudioSource;
    void Start () {
        mAudioSource = GetComponent<AudioSource>();
	}
	
	public void playsound()
    {
        if (toggleSound.mSound)
            mAudioSource.Play();
    }

    public void returnToIdolState()
    {
        GetComponent<Animator>().SetBool("mSplash", false);
    }
}
