/*
 * Releasing this button toggles a settings panel by flipping a local flag and passing it to the
 * panel's Animator, and pressing gives the shared shrink-and-click feedback.
 */
using UnityEngine;

public class ButtonSettings : MonoBehaviour
{
	[SerializeField]
	private AudioClip mSoundClick;

	[SerializeField]
	private GameObject mSettindsBg;

	private Animator mSettingsAnimator;

	private bool mShow;

	private RectTransform mTransform;

	private void Awake()
	{
		mTransform = GetComponent<RectTransform>();
		mSettingsAnimator = mSettindsBg.GetComponent<Animator>();
	}

	public void buttonDown()
	{
		mTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		if (toggleSound.mSound)
		{
			GetComponent<AudioSource>().PlayOneShot(mSoundClick);
		}
	}

	public void buttonUp()
	{
		mTransform.localScale = new Vector3(1f, 1f, 1f);
		// mShow starts false, so the first release sends true and the next sends false.
		mShow = !mShow;
		mSettingsAnimator.SetBool("mShow", mShow);
	}
}
