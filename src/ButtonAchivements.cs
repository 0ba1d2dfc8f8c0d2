/*
 * Press-and-release menu button: pressing shrinks it to 80% and may play a click, and releasing
 * restores full scale and shows the achievements screen.
 */
using UnityEngine;

public class ButtonAchivements : MonoBehaviour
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
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
			return;
		}
		Debug.Log("Unnable to connect google play services");
		// When the user is not signed in, only a sign-in request is made, and the screen is not
		// opened on this press.
		Social.localUser.Authenticate(delegate(bool success)
		{
		});
	}
}
