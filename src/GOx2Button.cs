/*
 * Rewarded-video button that pays the round's coins a second time. Start initializes the ads
 * service. Releasing the button shows a rewarded video if one is ready. When the video finishes,
 * the result callback adds GameManager.mCurrentCoins to the saved total again and moves the button
 * out of view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GOx2Button : MonoBehaviour
{
    [SerializeField]
    private AudioClip mSoundClick;

    [SerializeField]
    private Text mTextEarnedCoins;

    private RectTransform mTransform;

    private string mGameUnityId = "UNITY_ADS_GAME_ID";

    void Start()
    {
        mTransform = GetComponent<RectTransform>();
        if (Advertisement.isSupported)
            Advertisement.Initialize(mGameUnityId, true);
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
        ShowRewardedVideo();
    }

    void ShowRewardedVideo()
    {
        // When no video is ready, releasing the button does nothing and gives no feedback.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed - Offer a reward to the player");
                // The round's coins are already in the saved total from play, so they are added
                // twice. Example: with 12 earned this round, a stored 52 becomes 64 and the label
                // reads 12 + 12.
                int total = PlayerPrefs.GetInt("coins");
                total += GameManager.mCurrentCoins;
                PlayerPrefs.SetInt("coins", total);
                mTextEarnedCoins.text = "" + GameManager.mCurrentCoins + " + " + GameManager.mCurrentCoins;
                // Moving the button to x 1500 puts it off screen, so no button is left to request
                // another reward.
                this.transform.localPosition = new Vector3(1500f, 0f, 0f);
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped - Do NOT reward the player");

                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show");

                break;
        }
    }
}
