/*
 * Follows the same press-and-release pattern as the other menu buttons, but releasing shows the
 * leaderboard screen when the local user is signed in.
 */
using UnityEngine;

public class ButtonLeaderboard : MonoBehaviour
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
			Social.ShowLeaderboardUI();
			return;
		}
		// A user who is not signed in only gets a sign-in request, so the leaderboard needs
		// another press once sign-in succeeds.
		Social.localUser.Authenticate(delegate(bool success)
		{
		});
		Debug.Log("Unnable to connect google play services");
	}
}
