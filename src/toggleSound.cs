/*
 * Sound-effects toggle whose static mSound gates the click sounds in the shop scripts. PrefSound
 * is inverted: 0 or unset means on, 1 off. Awake writes the toggle only when sound is off, and
 * ChangeSoundState saves the state and clicks when switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class toggleSound : MonoBehaviour {


	[SerializeField]
	private AudioClip mSoundClick;

	public static bool mSound = true;


	void Awake()
	{
		mSound = PlayerPrefs.GetInt ("PrefSound") == 0 ? true : false;
		
		if(mSound == false)
		{
			GetComponent<Toggle>().isOn = mSound;	
		}
	}


	public void ChangeSoundState()
	{
		mSound = GetComponent<Toggle>().isOn;


		if (mSound) {
			PlayerPrefs.SetInt ("PrefSound", 0);
		} else {
			PlayerPrefs.SetInt ("PrefSound", 1);
		}


	
		if (mSound)
		{
			this.GetComponent<AudioSource>().PlayOneShot(mSoundClick);
		}


		Debug.Log (mSound);
	}

}
