/*
 * Keeps coins, the unlock flag and the chosen theme as static state; coins and the flag persist in
 * PlayerPrefs, the theme does not.
 */
using UnityEngine;

public static class Game
{
	public static readonly bool isReadyForAppStore = true;
	internal const int startingCoins = 5000;

	public static Themes currentTheme;
	public static int noOfCoinsLeft;
	public static int isAllThemeUnlocked;

	public static void LoadGameSettings()
	{
		// Without a saved key, as on a first launch, coins start at 5000.
		noOfCoinsLeft = PlayerPrefs.GetInt("No Of Coins Left", startingCoins);
		isAllThemeUnlocked = PlayerPrefs.GetInt("Is All Theme Unlocked", 0);
	}

	public static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("No Of Coins Left", noOfCoinsLeft);
		PlayerPrefs.SetInt("Is All Theme Unlocked", isAllThemeUnlocked);
	}

	public static void Reset()
	{
		noOfCoinsLeft = startingCoins;
		isAllThemeUnlocked = 0;
		SaveGameSettings();
	}
}
