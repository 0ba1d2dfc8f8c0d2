/*
 * Right-arrow counterpart of shopToLeft: pressing sets ShopManager.mTorightPressed, which Update
 * acts on once no slide is running; releasing restores full scale.
 */
using UnityEngine;

public class shopToRight : MonoBehaviour {


	[SerializeField]
	private AudioClip mSoundClick;
	
	RectTransform mTransform;
	
	void Awake()
	{
		mTransform = GetComponent<RectTransform>();
		
	}	
	
	public void buttonPush()
	{
		mTransform.localScale = new Vector3 (0.8F, 0.8F, 0.8F);
		if (toggleSound.mSound == true) {
			this.GetComponent<AudioSource> ().PlayOneShot (mSoundClick);
		}

		ShopManager.mTorightPressed = true;
	}
	
	
	public void buttonPushOff()
	{
		mTransform.localScale = new Vector3 (1F, 1F, 1F);
	}
}
