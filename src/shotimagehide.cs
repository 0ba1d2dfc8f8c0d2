/*
 * Turns off the mShow flag on this object's animator.
 */
using UnityEngine;

public class shotimagehide : MonoBehaviour {

	public void hideAnim()
	{
		GetComponent<Animator>().SetBool("mShow", false);
	}

}
