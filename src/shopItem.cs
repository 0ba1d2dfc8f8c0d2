/*
 * Clears all four slide flags on this item's animator and resets ShopManager.mDelayTime so the
 * carousel accepts navigation again.
 */
using UnityEngine;


public class shopItem : MonoBehaviour {

	public void returnTuIdol()
	{
		this.GetComponent<Animator>().SetBool("mHideToLeft", false);
		this.GetComponent<Animator>().SetBool("mHideToRight", false);

		this.GetComponent<Animator>().SetBool("mShowFromLeft", false);
		this.GetComponent<Animator>().SetBool("mShowFromRight", false);

		ShopManager.mDelayTime = false;
	}
}
