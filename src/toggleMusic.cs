/*
 * Music toggle stored as PrefMusic, where 1 means on and anything else off, so music starts off
 * when the key is unset. Awake syncs the toggle, Start plays if on, and ChangeMusicState saves the
 * state and plays or stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class toggleMusic : MonoBehaviour {


	public bool mMusic;


	void Awake()
	{
		mMusic = PlayerPrefs.GetInt ("PrefMusic") == 1 ? true : false;

		GetComponent<Toggle>().isOn = mMusic;
	}
	// Use this for initialization
	void Start () 
	{
		if (mMusic)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	

	public void ChangeMusicState()
	{
		mMusic = GetComponent<Toggle>().isOn;


		if (mMusic) {
			PlayerPrefs.SetInt ("PrefMusic", 1);
		} else {
			PlayerPrefs.SetInt ("PrefMusic", 0);
		}

		if (mMusic)
		{
			GetComponent<AudioSource>().Play();
		}else
		{
			GetComponent<AudioSource>().Stop();
		}
	}
}
