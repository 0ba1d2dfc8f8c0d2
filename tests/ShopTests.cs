/*
 * Drives the shop scene: browsing its items, the confirm dialog, coin purchases saved under
 * s-numbered PlayerPrefs keys, the freeze upgrade's prices and achievements, real-money items, and
 * Translate's fallbacks. Buy taps Buy, confirms and waits a frame. Real-money buys are declined
 * unless UnityPurchasing.PayNextPurchase was called just before.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : Session
{
	string Buy() => Run("tap Buy", "tap Yes", "wait 1");

	[Fact]
	public void ShopOpensInEnglishAndEscapeGoesBack()
	{
		Assert.Contains("scene shop", Run("tap Shop"));
		Assert.Equal("Mushrooms", Text("Mushroom"));
		Assert.Equal("2000 coins", Text("Coins2000"));
		Assert.Equal("Buy 500", Text("Buy"));
		Assert.Contains("scene menu", Run("key escape"));
	}

	[Fact]
	public void BrowsingShowsPriceOrPurchased()
	{
		// s5 marks the egg, the item after the mushroom, as bought.
		PlayerPrefs.SetInt("s5", 1);
		Run("tap Shop", "wait 1");
		Assert.Equal(0f, At("Mushroom").x);
		Assert.Equal(0f, At("Buy").x);
		Run("tap Right", "wait 1");
		Assert.Equal(0f, At("Egg").x);
		Assert.Equal(0f, At("Purchased").x);
		// An owned item shows Purchased at x 0 and moves Buy to x 700.
		Assert.Equal(700f, At("Buy").x);
	}

	[Fact]
	public void ShopWrapsRoundAtBothEnds()
	{
		Run("tap Shop");
		for (int i = 0; i < 5; i++)
			Run("tap Left", "wait 1");
		// Five Left taps from the mushroom reach Freeze, and Right from there comes back to
		// RemoveAds.
		Assert.Equal(0f, At("Freeze").x);
		Run("tap Right", "wait 1");
		Assert.Equal(0f, At("RemoveAds").x);
	}

	[Fact]
	public void BuyingAnIngredientSavesItAndLetsItAppear()
	{
		PlayerPrefs.SetInt("coins", 600);
		Run("tap Shop", "tap Buy");
		Assert.Equal("Are you sure?", Text("Dialog"));
		Assert.Equal(0f, At("Dialog").x);
		Run("tap No");
		Assert.Equal(1500f, At("Dialog").x);
		Buy();
		// 600 − 500 leaves 100; s4 is the mushroom's key.
		Assert.Equal(1, PlayerPrefs.GetInt("s4"));
		Assert.Equal("100", Text("TotalCoins"));
		Assert.Equal(0f, At("Purchased").x);
		Run("key escape", "tap Play");
		var seen = new HashSet<string>();
		// Repeat restarts the game with a new first piece, so 60 starts sample which ingredients
		// can appear.
		for (int i = 0; i < 60; i++)
		{
			seen.Add(Piece().name);
			Run("tap Repeat");
		}
		Assert.Equal(new HashSet<string> { "bun(Clone)", "cutlet(Clone)", "cheese(Clone)", "bacon(Clone)", "mushroom(Clone)" }, seen);
	}

	[Fact]
	public void TooFewCoinsBuysNothing()
	{
		PlayerPrefs.SetInt("coins", 499);
		Run("tap Shop", "tap Buy");
		Assert.Equal("Not enough coins", Text("Dialog"));
		Assert.Equal("OK", Text("Yes"));
		// Without enough coins the dialog keeps only its OK button, and No moves to x −1000.
		Assert.Equal(-1000f, At("No").x);
		Run("tap Yes", "wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("s4"));
		Assert.Equal(499, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void FreezeUpgradeClimbsItsPricesAndIngredientsUnlockAchievements()
	{
		PlayerPrefs.SetInt("coins", 20000);
		Run("tap Shop");
		for (int i = 0; i < 5; i++)
			Run("tap Left", "wait 1");
		var prices = new List<string>();
		var unlocks = new List<string>();
		for (int bought = 1; bought <= 12; bought++)
		{
			if (bought <= 8)
			{
				// The level shown starts at 1 and rises with each purchase up to 8, where
				// Purchased appears.
				Assert.Equal("" + bought, Text("FreezeLevel"));
				prices.Add(Text("Buy"));
			}
			foreach (string line in Buy().Split('\n'))
				if (line.StartsWith("Play Games: achievement unlocked "))
					unlocks.Add(bought + " " + line.Substring(33));
			if (bought == 8)
			{
				Assert.Equal("8", Text("FreezeLevel"));
				Assert.Equal(0f, At("Purchased").x);
				// Reopening the shop returns to the mushroom, so purchases 9 to 12 buy four
				// ingredients while moving right.
				Run("key escape", "tap Shop");
			}
			else if (bought > 8)
				Run("tap Right", "wait 1");
		}
		Assert.Equal(new[] { "Buy 500", "Buy 800", "Buy 1200", "Buy 1500", "Buy 2000", "Buy 2500", "Buy 3000", "Buy 4000" }, prices);
		Assert.Equal(8, PlayerPrefs.GetInt("s12"));
		// 20000 − 15500 for the eight freeze prices − 2000 for the four ingredients leaves 2500.
		Assert.Equal(2500, PlayerPrefs.GetInt("coins"));
		Assert.Equal(new[] { "3 " + GPGSIds.achievement_freeze_3_lvl, "5 " + GPGSIds.achievement_freeze_5_lvl, "8 " + GPGSIds.achievement_unlock_8_ingredients,
			"8 " + GPGSIds.achievement_freeze_8_lvl, "12 " + GPGSIds.achievement_unlock_12_ingredients }, unlocks);
	}

	[Fact]
	public void RealMoneyItemsShowTheStorePriceAndTheStoreAnswersUnpaid()
	{
		Run("tap Shop", "tap Left", "wait 1");
		// The label shows the decimal price in the current culture's format.
		Assert.Equal("Buy " + 0.99m, Text("BuyReal"));
		Assert.Equal(0f, At("BuyReal").x);
		// Without PayNextPurchase the store reports PaymentDeclined and no coins are added.
		Assert.Contains("PaymentDeclined", Run("tap BuyReal", "wait 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void PaidAnswersAddCoinsOnceAndRemoveAds()
	{
		// Three Left taps reach the 2000-coin pack.
		Run("tap Shop", "key escape", "tap Shop", "tap Left", "wait 1", "tap Left", "wait 1", "tap Left", "wait 1");
		UnityPurchasing.PayNextPurchase();
		Run("tap BuyReal", "wait 1");
		// Only the first tap is paid, so the second adds nothing and the total stays 2000.
		Run("tap BuyReal", "wait 1");
		Assert.Equal("2000", Text("TotalCoins"));
		Run("tap Left", "wait 1");
		UnityPurchasing.PayNextPurchase();
		// Removing ads hides the banner at once and saves s0.
		Assert.Contains("AdMob banner hidden", Run("tap BuyReal", "wait 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("s0"));
		Assert.Equal(0f, At("Purchased").x);
		string restarted = Restart();
		Assert.Contains("Play Games: signed in", restarted);
		// After a restart with the saves kept, s0 keeps AdMob from printing anything at the start.
		Assert.DoesNotContain("AdMob", restarted);
	}

	[Fact]
	public void TranslateFallsBackToEnglishAndAnswersEmptyForAMissingKey()
	{
		var instance = typeof(Translate).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
		var culture = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		// Clearing the private static instance makes Translate.Instance rebuild under the Russian
		// culture set just above.
		instance.SetValue(null, null);
		try
		{
			Assert.Equal(SystemLanguage.Russian, Application.systemLanguage);
			// Under Russian, getString still answers the English text.
			Assert.Equal("Yes", Translate.Instance.getString("yes"));
			var log = new StringWriter();
			// Console output goes to a fresh writer to catch the missing-key message; each new
			// Session sets its own writer again.
			Console.SetOut(log);
			Assert.Equal("", Translate.Instance.getString("nothing"));
			Assert.Contains("The specified string does not exist: nothing", log.ToString());
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
			// Restores the culture and clears the instance so later tests build Translate in their
			// own language.
			instance.SetValue(null, null);
		}
	}
}
