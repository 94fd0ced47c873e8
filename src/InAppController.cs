/*
 * A singleton component takes purchase requests and either simulates them after a delay or passes
 * them to OpenIABTest, then applies successful results to the shared Game state. PurchaseProduct
 * sets a busy flag. In testing mode it stores the product id and schedules DummyPurchase, which
 * feeds that id into OnPurchaseSuccessful. OnPurchaseSuccessful credits coins or unlocks themes,
 * refreshes the screen that is loaded, and saves progress. isTesting starts true, and Awake clears
 * it only when Game.isReadyForAppStore is set.
 */
using UnityEngine;

using DeadMosquito.AndroidGoodies;
using DeadMosquito.AndroidGoodies.Internal;

public class InAppController : MonoBehaviour
{
	/// <summary>
	/// Awake assigns this, so it holds the most recently awakened instance; MainScreen starts
	/// purchases through it.
	/// </summary>
	internal static InAppController instance;

	bool purchaseUnderProcess = false;


    /// <summary>
    /// Becomes 1 after any successful purchase and is persisted under the "Has Done IAP" key.
    /// </summary>
    public static int hasDoneIap;

	#region PRODUCT IDENTIFIER

	public static string coinPack1IAPIdentifier = "com.slots.games.bonuswin.casinoparty2.coinpack1";
	public static string coinPack2IAPIdentifier = "com.slots.games.bonuswin.casinoparty2.coinpack2";
	public static string coinPack3IAPIdentifier = "com.slots.games.bonuswin.casinoparty2.coinpack3";
	public static string coinPack4IAPIdentifier = "com.slots.games.bonuswin.casinoparty2.coinpack4";
	public static string coinPack5IAPIdentifier = "com.slots.games.bonuswin.casinoparty2.coinpack5";
	public static string specialPack1 = "com.slots.games.bonuswin.casinoparty2.specialcoinpack1";
	public static string unlockAllThemeIdentifier = "com.slots.games.bonuswin.casinoparty2.unlockallthemes";


    #endregion

	internal bool isTesting = true;
	float dummyTestingTime = 3f;
	string currentDummyIdentifier = string.Empty;

	void Awake ()
	{
		instance = this;

		if(Game.isReadyForAppStore)
		{
			isTesting = false;
		}
		else
		{
				print ("Purchased Enable");
		}
	}

	void Start()
	{
        // The current static value serves as the default, so it stays 0 until a purchase has been
        // saved.
        hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap);
	}

	#region PURCHASE SUCCESFUL
	/// <summary>
	/// An identifier that matches no branch adds nothing but is still recorded as a purchase and
	/// saved; for example coinpack3 adds 80000 coins.
	/// </summary>
	internal void OnPurchaseSuccessful( string productIdentifier, string receipt, int quantity)	
	{
	        if( productIdentifier == unlockAllThemeIdentifier )
		{
				Game.isAllThemeUnlocked = 1;
			}
		else
		if(productIdentifier == coinPack1IAPIdentifier)
		{
			Game.noOfCoinsLeft += 10000;
		}
		else
		if(productIdentifier == coinPack2IAPIdentifier)
		{
			Game.noOfCoinsLeft += 30000;
		}
		else
		if(productIdentifier == coinPack3IAPIdentifier)
		{
			Game.noOfCoinsLeft += 80000;
		}
		else
		if(productIdentifier == coinPack4IAPIdentifier)
		{
			Game.noOfCoinsLeft += 250000;
		}
		else
		if(productIdentifier == coinPack5IAPIdentifier)
		{
			Game.noOfCoinsLeft += 550000;
		}

		UpdateGUI();

        hasDoneIap = 1;
        
		PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);
		Game.SaveGameSettings();

		purchaseUnderProcess = false;


		if(isTesting)
		{
			print ("Dummy Purchase : " + currentDummyIdentifier + " Successful");
		}

        // The scene reloads only after settings are saved, so the reloaded scene reads the
        // unlocked themes.
        if (productIdentifier == unlockAllThemeIdentifier)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
	}

	internal void UpdateGUI()
	{
        // The choice is by scene name: "Main Menu" refreshes MainScreen's coin text, and any other
        // scene refreshes GUIManager.
        if (Application.loadedLevelName == "Main Menu") {
            Debug.Log("hackyhack: call lobby");
            MainScreen.instance.UpdateGUI();
        } else {
            GUIManager.instance.UpdateGUI();
        }
	}
	#endregion

	#region PURCHASE FAILED
	internal void OnPurchaseFailed (string error)
	{
        Debug.Log("purchase failed with error: " + error);

		purchaseUnderProcess = false;
	}
	#endregion

	#region DUMMY TESTING
	void DummyPurchase()
	{
		OnPurchaseSuccessful( currentDummyIdentifier, string.Empty, 1 );
	}
	#endregion


	public void PurchaseProduct(string productIdentifier)
	{
        Debug.Log("hackyhack: PurchaseProduct function");
        Debug.Log("hackyhack: productid :" + productIdentifier);
		purchaseUnderProcess = true;

		if(isTesting)
		{
			currentDummyIdentifier = productIdentifier;
			// Invoke calls DummyPurchase by name after dummyTestingTime seconds (3 by default),
			// and it reads currentDummyIdentifier at that moment.
			Invoke( "DummyPurchase", dummyTestingTime );
		}
		else
		{
            OpenIABTest.instance.PurchaseProduct(productIdentifier);
		}
	}

	void RemoveActivityView()
	{
	}




}
