/*
 * Menu button with the shared press feedback; releasing it restores its scale and switches to the
 * scene named shop, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonShop : MonoBehaviour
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
		SceneManager.LoadScene("shop");
	}
}
