/*
 * Button that hides a dialog: the press shrinks it and plays an optional click, and the release
 * restores its scale and moves the dialog away.
 */
using UnityEngine;

public class shopButtonNo : MonoBehaviour {
    [SerializeField]
    private AudioClip mSoundClick;
    
    [SerializeField]
    private GameObject mDialog;

    private RectTransform mTransform;

    private void Awake()
    {
        mTransform = GetComponent<RectTransform>();
    }

    public void buttonDown()
    {
        mTransform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        if (toggleSound.mSound)
            GetComponent<AudioSource>().PlayOneShot(mSoundClick);
    }

    public void buttonUp()
    {
        mTransform.localScale = new Vector3(1f, 1f, 1f);
        // Placing the dialog at x 1500 puts it off screen without destroying it.
        mDialog.GetComponent<RectTransform>().transform.localPosition = new Vector3(1500f, -208f, 0);
    }
}
