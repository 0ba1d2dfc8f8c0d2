/*
 * Each press toggles the shared mOnPause flag, drives the pause background's mShow animation and
 * clicks when sound is on; release restores the button's scale.
 */
using UnityEngine;

public class pause : MonoBehaviour {
    [SerializeField]
    private AudioClip mSoundClick;
    [SerializeField]
    private GameObject mPauseBg;

    private RectTransform mTransform;

    public static bool mOnPause;

    private void Awake()
    {
        // Cleared here because static values carry over between scenes.
        mOnPause = false;
        mTransform = GetComponent<RectTransform>();
    }

    public void pausePush()
    {
        mTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        mOnPause = !mOnPause;
        mPauseBg.GetComponent<Animator>().SetBool("mShow", mOnPause);
        if (toggleSound.mSound)
            GetComponent<AudioSource>().PlayOneShot(mSoundClick);
    }
    public void pousePushOff()
    {
        mTransform.localScale = new Vector3(1f, 1f, 1f); 
    }
}
