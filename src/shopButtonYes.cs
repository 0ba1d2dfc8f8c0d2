/*
 * Confirm button of the shop dialog: pressing shrinks it and clicks if sound is on; releasing
 * restores the scale, moves the dialog off-screen and sets ShopManager.mBUY so the next Update
 * tries the purchase.
 */
using UnityEngine;

public class shopButtonYes : MonoBehaviour {

	[SerializeField]
	private AudioClip mSoundClick;
	[SerializeField]
	private GameObject mDialog;


	RectTransform mTransform;


	void Awake()
	{
		mTransform = this.GetComponent<RectTransform>();
	}


	public void buttonDown()
	{
		mTransform.localScale = new Vector3 (0.8F, 0.8F, 0.8F);
		if (toggleSound.mSound == true) {
			this.GetComponent<AudioSource> ().PlayOneShot (mSoundClick);
		}
	}


	public void buttonUp()
	{
		mTransform.localScale = new Vector3 (1F, 1F, 1F);
		mDialog.GetComponent<RectTransform>().transform.localPosition = new Vector3 (1500, -208, 0);
		ShopManager.mBUY = true;
	}

}
