/*
 * Runs one round of the stacking game. Start resets the static flags it shares with other scripts,
 * loads the saved coins, record and cube unlocks, and spawns the first cube. Update then acts on
 * flags set elsewhere: mChangeScore scores a landing, mNextCube spawns the next cube and
 * mGameIsOver shows the game-over screen. A landing's offsets mShotX and mShotZ choose a shot tier
 * that pays coins. Leaderboards and achievements are reported only when the player is signed in.
 * Cubes alternate sides, and at growing intervals a freeze cube takes the place of a normal one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    private Image mAwesomeShot;
    [SerializeField]
    private Image mPerfectShot;
    [SerializeField]
    private Image mNiceShot;

    private Animator mAwesomeShotAnimator;
    private Animator mPerfectShotAnimator;
    private Animator mNiceShotAnimator;

    [SerializeField]
    private ParticleSystem mParticle;

    [SerializeField]
    private AudioClip mSoundWind;
    [SerializeField]
    private AudioClip mSoundGameOver;
    private AudioSource mAudioSource;

    [SerializeField]
    private GameObject mFreezeCube;

    [SerializeField]
    private GameObject mGameOverScreen;
    /// <summary>
    /// Normal cube prefabs. Index i is drawn only while mFreeCube[i] is 1, so this array may hold
    /// at most the 12 flags.
    /// </summary>
    [SerializeField]
    private GameObject[] mCube;
    private GameObject mCurrentCube;

    // Верно, если даваемый куб слева
    public static bool mIsLeftCube = true;
    // Хочется показать новый куб? Верно
    public static bool mNextCube = false;

    /// <summary>
    /// gameOver clears this, so the game-over screen is set up once per round.
    /// </summary>
    public static bool mGORun = true;

    [SerializeField]
    private Text mScoreText;
    [SerializeField]
    private Text mCoinsText;
    [SerializeField]
    private Text mRecordText;
    [SerializeField]
    private Text mGOCoinsText;

    private int mRecord;

    private int mFreezeLevel;

    /// <summary>
    /// mFreezeCount counts scored cubes since the last freeze cube. mNextFreeze grows after each
    /// freeze cube, which widens the gap to the next one.
    /// </summary>
    private int mFreezeCount = 1;
    private int mNextFreeze = 1;

    /// <summary>
    /// Coins earned this round; static so the game-over video button can read it.
    /// </summary>
    public static int mCurrentCoins = 0;

    private int mScores = 0;
    private int mTotalCoins;

    public static bool mChangeScore = false;
    public static bool mGameIsOver = false;
    private bool mNextScore = true;
    public static bool mMissCube = false;
    public static float mShotX;
    public static float mShotZ;

    private int[] mFreeCube;

    /// <summary>
    /// Passes a tap on to the current cube by calling its OnMouseDown handler through SendMessage.
    /// </summary>
    public void SetOnclickToCube()
    {
        mCurrentCube.SendMessage("OnMouseDown");
    }

    private void Start()
    {
        // Static fields survive scene reloads, so every shared flag is reset here before a new
        // round.
        mMissCube = false;
        mNextScore = true;
        mGORun = true;
        mParticle.Stop();
        mAwesomeShotAnimator = mAwesomeShot.GetComponent<Animator>();
        mPerfectShotAnimator = mPerfectShot.GetComponent<Animator>();
        mNiceShotAnimator = mNiceShot.GetComponent<Animator>();
        mShotX = 0;
        mShotZ = 0;
        mChangeScore = false;
        mGameIsOver = false;
        mNextCube = false;
        mIsLeftCube = true;
        mAudioSource = GetComponent<AudioSource>();
        mFreezeLevel = PlayerPrefs.GetInt("s12");
        mScores = 0;
        mCurrentCoins = 0;
        mTotalCoins = PlayerPrefs.GetInt("coins");
        mRecord = PlayerPrefs.GetInt("record");
        mRecordText.text = "" + mRecord;
        // Entries 0, 1, 2 and 9 are always available. The rest come from stored keys, and any
        // value other than 1 keeps that cube out.
        mFreeCube = new int[12];
        mFreeCube[0] = 1;
        mFreeCube[1] = 1;
        mFreeCube[2] = 1;
        mFreeCube[3] = PlayerPrefs.GetInt("s10");
        mFreeCube[4] = PlayerPrefs.GetInt("s8");
        mFreeCube[5] = PlayerPrefs.GetInt("s7");
        mFreeCube[6] = PlayerPrefs.GetInt("s4");
        mFreeCube[7] = PlayerPrefs.GetInt("s5");
        mFreeCube[8] = PlayerPrefs.GetInt("s6");
        mFreeCube[9] = 1;
        mFreeCube[10] = PlayerPrefs.GetInt("s9");
        mFreeCube[11] = PlayerPrefs.GetInt("s11");
        // The first cube spawns at the left point to match mIsLeftCube being true; the first
        // createCube call then switches to the right.
        mCurrentCube = Instantiate(mCube[getCubeNumber()],
                                   new Vector3(-10f, camera1.mCameraY - 10f, 0f),
                                   Quaternion.identity);
    }

    private void Update()
    {
        // gameOver clears mGORun, so this runs on one frame only even though mGameIsOver stays
        // set.
        if (mGameIsOver && mGORun)
        {
            gameOver();
        }
        // Scoring is ignored once the game is over. It runs before the spawn check, so when a
        // landing and a spawn request come in the same frame, mFreezeCount rises before createCube
        // tests it.
        if (mChangeScore && !mGameIsOver)
        {
            mChangeScore = false;
            mScores++; // Увеличиваем счет
            mFreezeCount++;
            mScoreText.text = "" + mScores; // Отображаем счет
            mChangeScore = false;
            showShotImage();
            // A new record is saved right away rather than at game over, so it is kept even if the
            // round is left early.
            if (mRecord < mScores)
            {
                mRecord = mScores;
                PlayerPrefs.SetInt("record", mRecord);
                mRecordText.text = "" + mRecord;
                if (Social.localUser.authenticated)
                    Social.ReportScore(mRecord, GPGSIds.leaderboard_max_tower_height, (bool success) => { });
            }
        }
        if (mNextCube) //Создаем кубы, если можно
        {
            mNextCube = false;
            createCube();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Time.timeScale is global and outlives the scene, so a paused game must be unfrozen
            // before loading the menu.
            if (pause.mOnPause)
                Time.timeScale = 1f;
            SceneManager.LoadScene("menu");
        }
    }

    private void startParticle()
    {
        mParticle.GetComponent<Transform>().position = new Vector3(
                                                    -0.14f,
                                                    camera1.mCameraY - 16.32f,
                                                    -3.68f
                                                        );
        mParticle.Play();
    }

    /// <summary>
    /// Chooses a tier from the landing offsets. Bounds are strict, the tightest is checked first,
    /// and both axes must pass. Example: mShotX 0.05 and mShotZ -0.02 fail 0.03 but pass 0.1,
    /// giving Perfect with 3 particles and 3 coins. maxParticles doubles as the coin reward.
    /// </summary>
    public void showShotImage()
    {
        ParticleSystem.MainModule psMain = mParticle.main;
        if (mShotX > -0.03f && mShotX < 0.03f &&
            mShotZ > -0.03f && mShotZ < 0.03f)
        {
            psMain.maxParticles = 5;
            mAwesomeShotAnimator.SetBool("mShow", true);
        }
        else if (mShotX > -0.1f && mShotX < 0.1f &&
            mShotZ > -0.1f && mShotZ < 0.1f)
        {
            psMain.maxParticles = 3;
            mPerfectShotAnimator.SetBool("mShow", true);
        }
        else if (mShotX > -0.2f && mShotX < 0.2f &&
            mShotZ > -0.2f && mShotZ < 0.2f)
        {
            psMain.maxParticles = 2;
            mNiceShotAnimator.SetBool("mShow", true);
        }
        else
        {
            psMain.maxParticles = 1;
        }
        // Each landing adds coins to both the saved total and the round total, so the saved
        // balance is current even if the round never reaches game over.
        mTotalCoins += psMain.maxParticles;
        PlayerPrefs.SetInt("coins", mTotalCoins);
        mCurrentCoins += psMain.maxParticles;
        mCoinsText.text = "" + mCurrentCoins;
        startParticle();
        chkHeight();
    }

	// Создаем куб
 
    private void createCube()
    {
        // Sides alternate: left cubes spawn at x -10 and right cubes at z 10, both 10 below the
        // camera.
        mIsLeftCube = !mIsLeftCube;     
        if (toggleSound.mSound)
            mAudioSource.PlayOneShot(mSoundWind);
        if (mIsLeftCube)
        {
            // The freeze interval is mNextFreeze times (10 - mFreezeLevel). Example at level 0:
            // the first freeze cube comes when the count reaches 10. The count then resets to 0,
            // and the next freeze cube comes after 20 more, then after 30.
            if (mFreezeCount == mNextFreeze * (10 - mFreezeLevel))
            {
                mFreezeCount = 0;
                mNextFreeze++;
                mCurrentCube = Instantiate(mFreezeCube,
                                   new Vector3(-10f, camera1.mCameraY - 10f, 0f),
                                   Quaternion.identity);
            }
            else
            {
                mCurrentCube = Instantiate(mCube[getCubeNumber()],
                                   new Vector3(-10f, camera1.mCameraY - 10f, 0f),
                                   Quaternion.identity);
            }
            
        }
        else
        {
            if (mFreezeCount == mNextFreeze * (10 - mFreezeLevel))
            {
                mFreezeCount = 0;
                mNextFreeze++;
                mCurrentCube = Instantiate(mFreezeCube,
                                   new Vector3(0f, camera1.mCameraY - 10f, 10f),
                                   Quaternion.identity);
            }
            else
            {
                mCurrentCube = Instantiate(mCube[getCubeNumber()],
                                   new Vector3(0f, camera1.mCameraY - 10f, 10f),
                                   Quaternion.identity);
            }
        }
    }

    private int getCubeNumber()
    {
        int cubeNumber = 0;
        // Draws random indices until one is unlocked. Index 0 is always unlocked, so the loop ends
        // for any non-empty mCube.
        cubeNumber = UnityEngine.Random.Range(0, mCube.Length);
        if (mFreeCube[cubeNumber] != 1)
        {
            while (mFreeCube[cubeNumber] != 1)
            {
                cubeNumber = UnityEngine.Random.Range(0, mCube.Length);
            }
        }
        return cubeNumber;
    }

    private void gameOver()
    {  //выводим экран
        if (toggleSound.mSound)
            mAudioSource.PlayOneShot(mSoundGameOver);
        mGORun = false;
        mGOCoinsText.text = "" + mCurrentCoins;
        mGameOverScreen.GetComponent<RectTransform>().transform.localPosition = new Vector3(0f, 0f, 0f);
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(mCurrentCoins, GPGSIds.leaderboard_max_earning_of_coins, (bool success) => { });
            // The no-miss achievement needs more than 20 cubes and no miss flagged in mMissCube
            // during the round.
            if (mScores > 20 && !mMissCube)
                Social.ReportProgress(GPGSIds.achievement_dont_miss_anything, 100.0f, (bool success) => { });
        }
    }

    /// <summary>
    /// On every landing this reports each threshold reached so far, so achievements already
    /// unlocked are sent again at 100 percent.
    /// </summary>
    private void chkHeight()
    {
        if (Social.localUser.authenticated)
        {
            if (mScores >= 100)
                Social.ReportProgress(GPGSIds.achievement_height_100, 100.0f, (bool success) => { });
            if (mScores >= 150)
                Social.ReportProgress(GPGSIds.achievement_height_150, 100.0f, (bool success) => { });
            if (mScores >= 200)
                Social.ReportProgress(GPGSIds.achievement_height_200, 100.0f, (bool success) => { });
            if (mScores >= 250)
                Social.ReportProgress(GPGSIds.achievement_height_250, 100.0f, (bool success) => { });
            if (mCurrentCoins >= 100)
                Social.ReportProgress(GPGSIds.achievement_coins_100, 100.0f, (bool success) => { });
            if (mCurrentCoins >= 200)
                Social.ReportProgress(GPGSIds.achievement_coins_200, 100.0f, (bool success) => { });
            if (mCurrentCoins >= 300)
                Social.ReportProgress(GPGSIds.achievement_coins_300, 100.0f, (bool success) => { });
            if (mCurrentCoins >= 500)
                Social.ReportProgress(GPGSIds.achievement_coins_500, 100.0f, (bool success) => { });
        }
    }

    private IEnumerator nextScore()
    {
        yield return new WaitForSeconds(2f);
        mNextScore = true;
    }
}
