/*
 * Menu button with the shared press feedback; releasing it restores its scale and asks the
 * platform to open this app's store page.
 */
using UnityEngine;

public class ButtonVote : MonoBehaviour
{
	[SerializeField]
	private AudioClip mSoundClick;

	private RectTransform mTransform;

	private void Awake()
	{
		mTransform = GetComponent<RectTransform>();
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
		Application.OpenURL("market://details?id=net.example.burgers");
	}
}
