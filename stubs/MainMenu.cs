// The start, standing in for the engine's part: builds the "Main Menu" scene and sends it typed clicks.
using System;
using UnityEngine;

static class MainMenu
{
	internal static GameObject Load()
	{
		var menu = new GameObject("Main Menu");
		var screen = menu.AddComponent<MainScreen>();
		menu.AddComponent<InAppController>();
		menu.AddComponent<SoundFxManager>().buttonTapSound = menu.AddComponent<AudioSource>();
		screen.totalCoinText = menu.AddComponent<TextMesh>();
		screen.resetButton = new GameObject("Reset Button");
		screen.rateMePanel = new GameObject("Rate Me Panel");
		screen.storeScreenPopupPrefab = new GameObject("Store Screen");
		screen.storeScreenPopupPrefab.AddComponent<StoreScreen>();
		screen.rateMeCount = 3;
		// Awake and Start are sent by hand, since Unity calls them itself while this stub's
		// AddComponent calls neither.
		menu.SendMessage("Awake");
		menu.SendMessage("Start");
		return menu;
	}

	static void Main()
	{
		Load();
		Console.WriteLine("Coins shown: " + MainScreen.instance.totalCoinText.text);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', 2);
			(StoreScreen.instance ? StoreScreen.instance.gameObject : MainScreen.instance.gameObject).SendMessage(words[0], words.Length > 1 ? words[1] : null);
			Console.WriteLine("Coins shown: " + MainScreen.instance.totalCoinText.text);
		}
	}
}
