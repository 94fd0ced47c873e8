/*
 * xUnit tests drive the main menu through the stubs; xUnit builds a new instance per test, so the
 * constructor captures console output, sets unpaid purchases, clears the purchase flag, resets
 * coins and loads a fresh menu each time. Clicks go in as SendMessage calls on the MainScreen
 * object, and results are read from the log, PlayerPrefs and static instances.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	readonly StringWriter log = new StringWriter();
	string Log => log.ToString();

	public MainMenuTests()
	{
		Console.SetOut(log);
		OpenIABTest.instance.answerPaid = false;
		PlayerPrefs.SetInt("Has Done IAP", 0);
		Game.Reset();
		Application.LoadLevel(0);
	}

	static void Click(string methodName, object value = null)
	{
		MainScreen.instance.gameObject.SendMessage(methodName, value);
	}

	[Fact]
	public void LaunchShowsSavedCoinsBannerAndRateMePanelOnItsCount()
	{
		Game.noOfCoinsLeft = 1234;
		Game.SaveGameSettings();
		// From 1 with rateMeCount 3, the first load is expected to count to 2 without the panel,
		// the second to show it and store 0.
		PlayerPrefs.SetInt("rateme", 1);
		var isRateCheck = typeof(MainScreen).GetField("isRateCheck", BindingFlags.NonPublic | BindingFlags.Static);
		isRateCheck.SetValue(null, false);
		MainMenu.Load();
		Assert.Equal("1234", MainScreen.instance.totalCoinText.text);
		Assert.Contains("Ad asked for: banner", Log);
		// Load always assigns the reset button, so Assert.False passes only if it was destroyed;
		// the stub's bool is false just for null or destroyed objects.
		Assert.False(MainScreen.instance.resetButton);
		Assert.Equal(2, PlayerPrefs.GetInt("rateme", 0));
		Assert.DoesNotContain("Rate Me Panel shown", Log);

		isRateCheck.SetValue(null, false);
		MainMenu.Load();
		Assert.Contains("Rate Me Panel shown", Log);
		Assert.Equal(0, PlayerPrefs.GetInt("rateme", 0));
	}

	[Fact]
	public void PlayRecordsThemeAndLoadsGamePlay()
	{
		// Called directly because SendMessage carries one value and this handler takes two.
		MainScreen.instance.OnPlayButtonClicked(Themes.Theme2, null);
		Assert.Contains("AudioSource played", Log);
		Assert.Equal(Themes.Theme2, Game.currentTheme);
		Assert.Equal("Game Play", Application.loadedLevelName);
	}

	[Fact]
	public void ResetSavesStartingCoinsLockedThemesAndReloadsMenu()
	{
		Game.noOfCoinsLeft = 1;
		Game.isAllThemeUnlocked = 1;
		Game.SaveGameSettings();
		var before = MainScreen.instance;
		// ResetButtonClicked is expected to reload level 0, which builds a new menu, hence a new
		// MainScreen.
		Click("ResetButtonClicked");
		Assert.NotSame(before, MainScreen.instance);
		Assert.Equal(Game.startingCoins.ToString(), MainScreen.instance.totalCoinText.text);
		Assert.Equal(0, Game.isAllThemeUnlocked);
	}

	[Theory]
	[InlineData("ShowAdsButtonClicked")]
	[InlineData("onWatchVideoRewardedClicked")]
	public void RewardedVideoButtonsAskForRewardedVideo(string button)
	{
		Click(button);
		Assert.Contains("Ad asked for: rewarded video", Log);
	}

	[Fact]
	public void MoreGamesOpensItsLink()
	{
		Click("OnMoreGamesButtonClick");
		Assert.Contains("OpenURL " + MainScreen.moreGamesLinkANDROID, Log);
	}

	[Fact]
	public void RateMeOpensItsLinkAndPutsOffThePrompt()
	{
		PlayerPrefs.SetInt("rateme", 1);
		Click("OnRateMeButtonClick");
		Assert.Contains("OpenURL " + MainScreen.rateMeLinkANDROID, Log);
		Assert.Equal(1 - MainScreen.instance.rateMeCount, PlayerPrefs.GetInt("rateme", 0));
	}

	[Fact]
	public void StoreOpensOnceAndAgainAfterClose()
	{
		Click("OnBuyButtonClicked");
		var store = StoreScreen.instance;
		Assert.True(store);
		Click("OnBuyButtonClicked");
		Assert.Same(store, StoreScreen.instance);
		store.gameObject.SendMessage("OnCloseButtonClicked");
		// Destroy marks the popup's components too, so the leftover StoreScreen.instance tests
		// false.
		Assert.False(StoreScreen.instance);
		Click("OnBuyButtonClicked");
		Assert.True(StoreScreen.instance);
		StoreScreen.instance.gameObject.SendMessage("OnCloseButtonClicked");
	}

	[Fact]
	public void UnpaidPurchaseCreditsNothing()
	{
		Click("OnBuyButtonClicked");
		// Purchases stay unpaid here, so the stub bridge is expected to report failure and leave
		// coins and the purchase flag unchanged.
		StoreScreen.instance.gameObject.SendMessage("OnCoinPackButtonClicked", InAppController.coinPack1IAPIdentifier);
		StoreScreen.instance.gameObject.SendMessage("OnCloseButtonClicked");
		Assert.Contains("purchase failed", Log);
		Assert.Equal(Game.startingCoins, Game.noOfCoinsLeft);
		Assert.Equal(0, PlayerPrefs.GetInt("Has Done IAP", 0));
	}

	[Fact]
	public void PaidCoinPackCreditsUpdatesMenuAndSaves()
	{
		OpenIABTest.instance.answerPaid = true;
		InAppController.instance.PurchaseProduct(InAppController.coinPack3IAPIdentifier);
		// Coin pack 3 is expected to add 80000 to Reset's 5000, giving 85000.
		Assert.Equal(Game.startingCoins + 80000, Game.noOfCoinsLeft);
		Assert.Equal(Game.noOfCoinsLeft.ToString(), MainScreen.instance.totalCoinText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Has Done IAP", 0));
		Assert.Equal(Game.noOfCoinsLeft, PlayerPrefs.GetInt("No Of Coins Left", 0));
	}

	[Fact]
	public void PaidPurchaseOnGamePlayUpdatesGUIManager()
	{
		// Built by hand since the stub's LoadLevel builds nothing for Game Play; its Awake sets
		// GUIManager.instance.
		var gamePlay = new GameObject("Game Play");
		gamePlay.AddComponent<GUIManager>().totalCoinText = gamePlay.AddComponent<TextMesh>();
		gamePlay.SendMessage("Awake");
		Application.LoadLevel("Game Play");
		OpenIABTest.instance.answerPaid = true;
		InAppController.instance.PurchaseProduct(InAppController.coinPack1IAPIdentifier);
		Assert.Equal(Game.noOfCoinsLeft.ToString(), GUIManager.instance.totalCoinText.text);
	}

	[Fact]
	public void PaidUnlockAllUnlocksSavesAndReloads()
	{
		var before = MainScreen.instance;
		OpenIABTest.instance.answerPaid = true;
		// A paid unlock is expected to set the flag and rebuild the menu.
		Click("UnlockAllThemeButtonClicked");
		Assert.Equal(1, Game.isAllThemeUnlocked);
		Assert.NotSame(before, MainScreen.instance);
	}
}
