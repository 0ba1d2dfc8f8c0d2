/*
 * Runs a carousel shop screen: other components set static flags (move left or right, buy,
 * refresh) and Update consumes them each frame, sliding item animators and redrawing the buy
 * controls. Coins, owned flags s0 and s4–s11, and a level stored under s12 live in PlayerPrefs,
 * which showButton rereads on every refresh. Positions 0–3 are real-money purchases handed to
 * IAPManager; positions 4 and up cost coins, priced by GetPrice. A coin purchase goes buy button,
 * runDialog, shopButtonYes setting mBUY, Update, buyItem, showButton, while the real-money button
 * sets mBUY directly and skips the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.SocialPlatforms;

using GooglePlayGames;

public class ShopManager : MonoBehaviour {

	 
	[SerializeField]
	private AudioClip mSoundClick;
	[SerializeField]
	private GameObject[] mShopItems;
	[SerializeField]
	private GameObject mDialogWindow;

	[SerializeField]
	private Text mTotalCoinsText;

	[SerializeField]
	private Text mTextButtonBuy;
	[SerializeField]
	private Text mTextButtonBuyReal;

	[SerializeField]
	private Text mTextPurchsed;

	[SerializeField]
	private Text mTextAds;

	[SerializeField]
	private Text mTextYes;
	[SerializeField]
	private Text mTextNo;
	[SerializeField]
	private Text mTextDialog;

	[SerializeField]
	private Text mTextLevelFreeze;

	[SerializeField]
	private Text mTextGold1;
	[SerializeField]
	private Text mTextGold2;
	[SerializeField]
	private Text mTextGold3;

	[SerializeField]
	private Text mTextChampi;
	[SerializeField]
	private Text mTextEgg;
	[SerializeField]
	private Text mTextKetchup;
	[SerializeField]
	private Text mTextLuk;
	[SerializeField]
	private Text mTextPaper;
	[SerializeField]
	private Text mTextPicculi;
	[SerializeField]
	private Text mTextTomat;
	[SerializeField]
	private Text mTextSalat;
	[SerializeField]
	private Text mTextFreeze;
	


	[SerializeField]
	private Image mButtonBuy;
	[SerializeField]
	private Image mButtonBuyReal;
	[SerializeField]
	private Image mButtonNo;


	/// <summary>
	/// Index into mShopItems of the item on screen, kept within 0..Length-1 by the wrap-around in
	/// Update.
	/// </summary>
	int mCurrentPosition = 4;


	/// <summary>
	/// Static flags written by the arrow, confirm and item scripts and reset by Update once
	/// handled; being static they outlive a scene load, which is why Start clears them.
	/// </summary>
	public static bool mToLeftPressed = false;
	public static bool mTorightPressed = false;
	/// <summary>
	/// True while a slide animation runs; navigation requests wait until shopItem.returnTuIdol
	/// clears it.
	/// </summary>
	public static bool mDelayTime = false;
	public static bool mBUY = false;
	public static bool mShowButton = false;




	/// <summary>
	/// Cached copy of the stored coins, reread by showButton; mPrice is the current item's cost as
	/// last set by GetPrice.
	/// </summary>
	int mTotalCoins;
	int mPrice;






	// Use this for initialization
	void Start () 
	{
		mCurrentPosition = 4;
		mShowButton = false;
		mToLeftPressed = false;
		mTorightPressed = false;
		mBUY = false;


		// The first item shown is always index 4, sliding in from the right.
		mShopItems [mCurrentPosition].GetComponent<Animator> ().SetBool ("mShowFromRight", true);


		mTotalCoins = PlayerPrefs.GetInt ("coins");
		mTotalCoinsText.text = "" + mTotalCoins;


		mTextAds.text = Translate.Instance.getString ("remove_ads");


		mTextPurchsed.text = Translate.Instance.getString ("purchased");


		mTextGold1.text = "2000 " + Translate.Instance.getString ("coints");
		mTextGold2.text = "5000 " + Translate.Instance.getString ("coints");
		mTextGold3.text = "12000 " + Translate.Instance.getString ("coints");
		mTextChampi.text = Translate.Instance.getString ("champi");
		mTextEgg.text = Translate.Instance.getString ("egg");
		mTextKetchup.text = Translate.Instance.getString ("ketchup");
		mTextLuk.text = Translate.Instance.getString ("luk");
		mTextPaper.text = Translate.Instance.getString ("paper");
		mTextPicculi.text = Translate.Instance.getString ("picculi");
		mTextTomat.text = Translate.Instance.getString ("tomat");
		mTextSalat.text = Translate.Instance.getString ("salat");
		mTextFreeze.text = Translate.Instance.getString ("freeze");
		mTextYes.text = Translate.Instance.getString ("yes");
		mTextNo.text = Translate.Instance.getString ("no");
		mTextButtonBuy.text = Translate.Instance.getString ("buy");
		mTextButtonBuyReal.text = Translate.Instance.getString ("buy");
		mTextDialog.text = Translate.Instance.getString ("you_sure");

		// Places the buy controls and price text for the starting item.
		showButton ();
	}
	

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("menu");
		}

		// The purchase is handled before navigation, so it applies to the item that was on screen
		// when it was confirmed.
		if (mBUY)
		{
			mBUY = false;

			// Coin items need enough coins, while positions 0–3 always reach buyItem. A confirm
			// pressed on the not-enough-coins dialog is dropped here: with 400 coins and a price
			// of 500 nothing happens.
			if (mCurrentPosition > 3 && mTotalCoins >= mPrice) {
				buyItem ();
			} else if(mCurrentPosition < 4) {
				buyItem ();
			}
		}


		// Moving left hides the current item, steps back and wraps from -1 to the last index, then
		// slides the new item in from the right.
		if (mToLeftPressed == true && mDelayTime == false)
		{
			mToLeftPressed = false;


			mDelayTime = true;

			mShopItems[mCurrentPosition].GetComponent<Animator>().SetBool("mHideToLeft", true);

			mCurrentPosition--;


			if(mCurrentPosition < 0)
			{
				mCurrentPosition = mShopItems.Length - 1;
			}
			
			
			mShopItems[mCurrentPosition].GetComponent<Animator>().SetBool("mShowFromRight", true);

			showButton();
			
	
		}

		
		// Moving right mirrors the left case: from the last index it wraps to 0, and the new item
		// enters from the left.
		if (mTorightPressed == true && mDelayTime == false)
		{
			mTorightPressed = false;

			mDelayTime = true;

			mShopItems[mCurrentPosition].GetComponent<Animator>().SetBool("mHideToRight", true);

			mCurrentPosition++;
			

			if(mCurrentPosition > mShopItems.Length - 1)
			{
				mCurrentPosition = 0;
			}

			mShopItems[mCurrentPosition].GetComponent<Animator>().SetBool("mShowFromLeft", true);

			showButton();

		}



		if (mShowButton)
		{
			mShowButton = false;
			showButton();
		}
	}




	/// <summary>
	/// Rereads coins, recomputes price and ownership, then puts one control at x 0 (the purchased
	/// label, the real-money button or the coin button) and parks the others off-screen at x 700 or
	/// 1000.
	/// </summary>
	void showButton()
	{
		bool buyed = false;


		mTotalCoins = PlayerPrefs.GetInt ("coins");
		mTotalCoinsText.text = "" + mTotalCoins;


		GetPrice ();


		// Owned flags are 1 once bought; positions 1–3 have no flag, so coin packs can always be
		// bought again. For position 12, owned means the stored level has reached 8.
		switch (mCurrentPosition) {
			case 0: buyed = PlayerPrefs.GetInt ("s0") == 1 ? true : false; break;
			case 4: buyed = PlayerPrefs.GetInt ("s4") == 1 ? true : false; break;
			case 5: buyed = PlayerPrefs.GetInt ("s5") == 1 ? true : false; break;
			case 6: buyed = PlayerPrefs.GetInt ("s6") == 1 ? true : false; break;
			case 7: buyed = PlayerPrefs.GetInt ("s7") == 1 ? true : false; break;
			case 8: buyed = PlayerPrefs.GetInt ("s8") == 1 ? true : false; break;
			case 9: buyed = PlayerPrefs.GetInt ("s9") == 1 ? true : false; break;
			case 10: buyed = PlayerPrefs.GetInt ("s10") == 1 ? true : false; break;
			case 11: buyed = PlayerPrefs.GetInt ("s11") == 1 ? true : false; break;
			case 12: buyed = PlayerPrefs.GetInt ("s12") == 8 ? true : false; break;
			default: buyed = false; break;
		}


		if (buyed == true) {
			mTextPurchsed.GetComponent<RectTransform> ().localPosition = new Vector3 (0, -411, 0);
			mButtonBuy.GetComponent<RectTransform> ().localPosition = new Vector3 (700, -411, 0);
			mButtonBuyReal.GetComponent<RectTransform> ().localPosition = new Vector3 (700, -411, 0);
		}
		else if(mCurrentPosition < 4) {
			mTextPurchsed.GetComponent<RectTransform> ().localPosition = new Vector3 (1000, -411, 0);
			mButtonBuy.GetComponent<RectTransform> ().localPosition = new Vector3 (700, -411, 0);
			mButtonBuyReal.GetComponent<RectTransform> ().localPosition = new Vector3 (0, -411, 0);
			mTextButtonBuyReal.text = "" + Translate.Instance.getString ("buy") + " " + IAPManager.Instance.getPriceString(mCurrentPosition);
		}
		else {
			mTextPurchsed.GetComponent<RectTransform> ().localPosition = new Vector3 (1000, -411, 0);
			mButtonBuy.GetComponent<RectTransform> ().localPosition = new Vector3 (0, -411, 0);
			mButtonBuyReal.GetComponent<RectTransform> ().localPosition = new Vector3 (700, -411, 0);
			mTextButtonBuy.text = Translate.Instance.getString ("buy") + " " + mPrice;
		}

	}


	/// <summary>
	/// Press feedback shrinks the button to 80% and clicks only when toggleSound allows;
	/// ButtonBuyUp restores the scale and opens the confirm dialog.
	/// </summary>
	public void ButtonBuyDown()
	{
		mButtonBuy.GetComponent<RectTransform> ().localScale = new Vector3 (0.8F, 0.8F, 0.8F);
		if (toggleSound.mSound == true) {
			this.GetComponent<AudioSource> ().PlayOneShot (mSoundClick);
		}
	}


	public void ButtonBuyUp()
	{
		mButtonBuy.GetComponent<RectTransform> ().localScale = new Vector3 (1F, 1F, 1F);

		runDialog ();
	}




	//for real

	public void ButtonBuyRealDown()
	{
		mButtonBuyReal.GetComponent<RectTransform> ().localScale = new Vector3 (0.8F, 0.8F, 0.8F);
		if (toggleSound.mSound == true) {
			this.GetComponent<AudioSource> ().PlayOneShot (mSoundClick);
		}
	}


	/// <summary>
	/// The real-money button skips the dialog and requests the purchase at once through mBUY.
	/// </summary>
	public void ButtonBuyRealUp()
	{
		mButtonBuyReal.GetComponent<RectTransform> ().localScale = new Vector3 (1F, 1F, 1F);
		mBUY = true;
	}



	/// <summary>
	/// Moves the confirm dialog on-screen. With enough coins it asks for confirmation and shows No;
	/// otherwise it shows a no-coins message, relabels Yes as ok and moves No away, and Update then
	/// ignores that confirm.
	/// </summary>
	void runDialog()
	{
		if (mTotalCoins >= mPrice) {
			mTextDialog.text = Translate.Instance.getString("you_sure");
			mTextYes.text = Translate.Instance.getString("yes");
			mButtonNo.GetComponent<RectTransform> ().transform.localPosition = new Vector3 (-100, -100, 0);
		} else {
			mTextDialog.text = Translate.Instance.getString("no_coins");
			mTextYes.text = Translate.Instance.getString("ok");
			mButtonNo.GetComponent<RectTransform> ().transform.localPosition = new Vector3 (-1000, -100, 0);
		}

		mDialogWindow.GetComponent<RectTransform>().transform.localPosition = new Vector3 (0, -208, 0);
	}




	/// <summary>
	/// Positions 0–3 cost 0 coins because IAPManager takes payment; every other item costs 500,
	/// except position 12, which is priced by its stored level.
	/// </summary>
	void GetPrice()
	{
		if (mCurrentPosition > 3) {
			mPrice = 500;
		} else {
			mPrice = 0;
		}


		if (mCurrentPosition == 12) {

			// Levels 0 to 7 map to 500, 800, 1200, 1500, 2000, 2500, 3000 and 4000; at level 8 no
			// case matches and the 500 set above stays, but showButton then shows purchased.
			// Example: s12 = 2 gives 1200.
			switch (PlayerPrefs.GetInt ("s12")) 
			{
			case 0: mPrice = 500; break;
			case 1: mPrice = 800; break;
			case 2: mPrice = 1200; break;
			case 3: mPrice = 1500; break;
			case 4: mPrice = 2000; break;
			case 5: mPrice = 2500; break;
			case 6: mPrice = 3000; break;
			case 7: mPrice = 4000; break;
			}

			// The label shows the next level to buy, capped at 8: s12 = 2 shows 3, and s12 = 8
			// shows 8.
			if (PlayerPrefs.GetInt ("s12") == 8) {
				mTextLevelFreeze.text="8";
			} else {
				mTextLevelFreeze.text = "" + (PlayerPrefs.GetInt ("s12") + 1);
			}
		}
	}



	/// <summary>
	/// Carries out the purchase for the current position: 0–3 call IAPManager, 4 and up raise
	/// ingrCount, take mPrice off the coins and store the owned flag or next level, then the screen
	/// is redrawn.
	/// </summary>
	void buyItem()
	{
		int pIngr = PlayerPrefs.GetInt("ingrCount");
		 
		if (mCurrentPosition == 0) {
			IAPManager.Instance.BuyRemoveADS();
		}

		if (mCurrentPosition == 1) {
			IAPManager.Instance.Buy2000Coins();
		}


		if (mCurrentPosition == 2) {
			IAPManager.Instance.Buy5000Coins();
		}

		if (mCurrentPosition == 3) {
			IAPManager.Instance.Buy12000Coins();
		}

		// Every coin purchase, each level of item 12 included, adds one to ingrCount; the
		// achievements are reported only on reaching exactly 8 or 12 and only when signed in, and
		// the report outcome is ignored.
		if (mCurrentPosition > 3) {
			pIngr++;
			PlayerPrefs.SetInt("ingrCount", pIngr);

			if (Social.localUser.authenticated == true) 
			{
				if (pIngr == 8) 
				{
					Social.ReportProgress(GPGSIds.achievement_unlock_8_ingredients, 100.0, (bool success) => {
					});
				}
				
				if (pIngr == 12) 
				{
					Social.ReportProgress(GPGSIds.achievement_unlock_12_ingredients, 100.0, (bool success) => {
					});
				}
			}
			
		}


		// This also runs for positions 0–3, where mPrice is 0, so the coin total stays the same.
		mTotalCoins -= mPrice;
		PlayerPrefs.SetInt ("coins", mTotalCoins);
		mTotalCoinsText.text = "" + mTotalCoins;


		switch (mCurrentPosition) {
		case 4: PlayerPrefs.SetInt ("s4", 1); break;
		case 5: PlayerPrefs.SetInt ("s5", 1); break;
		case 6: PlayerPrefs.SetInt ("s6", 1); break;
		case 7: PlayerPrefs.SetInt ("s7", 1); break;
		case 8: PlayerPrefs.SetInt ("s8", 1); break;
		case 9: PlayerPrefs.SetInt ("s9", 1); break;
		case 10: PlayerPrefs.SetInt ("s10", 1); break;
		case 11: PlayerPrefs.SetInt ("s11", 1); break;


		case 12: 
			// Item 12 climbs one level per purchase, for example from 2 to 3, which reports the
			// level-3 achievement below.
			PlayerPrefs.SetInt ("s12",1+PlayerPrefs.GetInt ("s12"));

			if (Social.localUser.authenticated == true) 
			{
				if (PlayerPrefs.GetInt ("s12") == 3) 
				{
					Social.ReportProgress(GPGSIds.achievement_freeze_3_lvl, 100.0, (bool success) => {
					});
				}

				if (PlayerPrefs.GetInt ("s12") == 5) 
				{
					Social.ReportProgress(GPGSIds.achievement_freeze_5_lvl, 100.0, (bool success) => {
					});
				}

				if (PlayerPrefs.GetInt ("s12") == 8) 
				{
					Social.ReportProgress(GPGSIds.achievement_freeze_8_lvl, 100.0, (bool success) => {
					});
				}
			}
			break;
		}

		// Redraws so the new owned state or the next level's price appears.
		showButton ();
	}




}
