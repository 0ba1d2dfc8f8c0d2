/*
 * Rewarded-video button worth 150 coins. Start initializes the ads service, and releasing the
 * button shows a rewarded video if one is ready. A finished video adds 150 to the saved coin
 * balance and updates the shown total. Skipped or failed videos pay nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class menuVideo150 : MonoBehaviour
{
    [SerializeField]
    private AudioClip mSoundClick;
    [SerializeField]
    private Text mTextTotalCoins;

    private int mTotalCoins;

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
        // If no video is ready, releasing the button has no effect.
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
                // The balance is read from storage again just before adding, so coins saved
                // elsewhere in the meantime are kept. Example: 320 stored becomes 470.
                mTotalCoins = PlayerPrefs.GetInt("coins");
                mTotalCoins += 150;
                PlayerPrefs.SetInt("coins", mTotalCoins);
                mTextTotalCoins.text = "" + mTotalCoins;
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
