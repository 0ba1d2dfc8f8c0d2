/*
 * Button that shrinks to 80% on press and plays a click when sound is on; on release it returns to
 * full scale and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GOExitButton : MonoBehaviour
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
            GetComponent<AudioSource>().PlayOneShot(mSoundClick);
    }

    public void buttonUp()
    {
        mTransform.localScale = new Vector3(1f, 1f, 1f);
        SceneManager.LoadScene("menu");
    }
}
