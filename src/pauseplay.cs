/*
 * Pressing clears pause.mOnPause, hides the pause background through its mShow flag and plays the
 * attached sound if enabled; release restores the scale.
 */
using UnityEngine;

public class pauseplay : MonoBehaviour {
    [SerializeField]
    private GameObject mPauseBg;

    private RectTransform mTransform;

    private AudioSource mAudioSource;
	// Use this for initialization
	void Start () {
        mTransform = GetComponent<RectTransform>();
        mAudioSource = GetComponent<AudioSource>();
    }

    public void playPush()
    {
        mTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // Sets the flag outright instead of toggling it, so the next pause press pauses again.
        pause.mOnPause = false;
        mPauseBg.GetComponent<Animator>().SetBool("mShow", false);
        if (toggleSound.mSound)
            GetComponent<AudioSource>().Play();
    }
    public void playPushOff()
    {
        mTransform.localScale = new Vector3(1f, 1f, 1f);
    }
}
