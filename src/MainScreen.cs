/*
 * Runs the main menu scene. Awake loads saved settings and shows the coin total. Start removes the
 * reset button in store builds, shows a banner, and once per app run counts visits toward a rate
 * prompt. The button handlers play the tap sound and then do one of these: start gameplay after a
 * one second delay, open the store popup, request a rewarded video, buy the theme unlock through
 * InAppController, or open an external store page. InAppController calls UpdateGUI here after
 * purchases while this scene is loaded.
 */
using UnityEngine;
using System;
using DeadMosquito.AndroidGoodies;
using DeadMosquito.AndroidGoodies.Internal;
using DeadMosquito.AndroidGoodies.Sharing;
using DeadMosquito.AndroidGoodies.AndroidAdMob;
using NativeMobilePopups;

public class MainScreen : MonoBehaviour
{
	public static MainScreen instance;
	public GameObject storeScreenPopupPrefab;
    public TextMesh totalCoinText;
    public GameObject resetButton;

    /// <summary>
    /// The number of counted runs needed before the rate panel appears.
    /// </summary>
    public int rateMeCount;
    public GameObject rateMePanel;
    /// <summary>
    /// Because this is static, the visit count advances once per app run rather than on every
    /// reload of the menu.
    /// </summary>
    static bool isRateCheck = false;

    public static String moreGamesLinkANDROID = "market://search?q=pub:Casino+Party+Slots";
    public static String moreGamesLinkIOS = "https://itunes.apple.com/us/developer/example-publisher/id000000000";
    public static String rateMeLinkANDROID = "market://details?id=com.slots.games.bonuswin.casinoparty2";
    public static String rateMeLinkIOS = "https://itunes.apple.com/us/app/vegas-party-slots-casino/id1084921222?mt=8";
   

    void Awake()
	{
		instance = this;

        Game.LoadGameSettings ();

		UpdateGUI ();

		// The main camera is forced to a 3:2 aspect whatever the screen shape.
		Camera.main.aspect = 1.5f;
	}

	void Start()
	{
        if (Game.isReadyForAppStore)
        {
            Destroy(resetButton);
        }

        Debug.Log ("hackyhack: MainScreen.cs - awake function is called.");

        AdSettings.ShowBanner();

        if (!isRateCheck) {
            isRateCheck = true;

            // Example: with rateMeCount 5 and a stored 4, the count becomes 5, meets the
            // threshold, resets to 0, shows the panel and stores 0.
            int rateCount = PlayerPrefs.GetInt("rateme", 0);
            rateCount++;
            if (rateCount >= rateMeCount) {
                rateCount = 0;
                ShowRateMePanel();
            }                   
            PlayerPrefs.SetInt("rateme", rateCount);
                 
        }
    }
	#region AFTER PURCHASE ON BUTTON CLICKED
	internal void OnPlayButtonClicked(Themes _currentTheme, GameObject themeButton)
	{
		SoundFxManager.instance.buttonTapSound.Play();

		Game.currentTheme = _currentTheme;
		// The scene loads one second later, when _PlayButtonClicked is invoked by name.
		Invoke("_PlayButtonClicked", 1);
	}

	void _PlayButtonClicked()
	{
		Application.LoadLevel("Game Play");
	}
	#endregion

    void ResetButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        // Reloading the scene reruns Awake, which loads the reset settings and shows them.
        Game.Reset ();
        Application.LoadLevel(Application.loadedLevel);
    }

    #region UPDATE GUI
    internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString();
	}
    #endregion

    #region SHOW ADS BUTTON CLICKED CALLBACK
    void ShowAdsButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();

        MyChartboost.ShowRewardedVideo();
    }
    #endregion

    #region ON BUY BUTTON CLICKED CALLBACK
    void OnBuyButtonClicked()
	{
		// Only one store popup may exist at a time, so a second tap returns without sound.
		if( StoreScreen.instance)
			return;

        SoundFxManager.instance.buttonTapSound.Play();

        Instantiate( storeScreenPopupPrefab, Vector3.zero, Quaternion.identity );
    }
    #endregion


    void onWatchVideoRewardedClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        Debug.Log("show reward video");
        MyChartboost.ShowRewardedVideo();
    }

	#region UNLOCK ALL THEME BUTTON CLICKED CALLBACK
	void UnlockAllThemeButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		InAppController.instance.PurchaseProduct( InAppController.unlockAllThemeIdentifier );
	}
	#endregion

	#region MORE GAMES button callback
	void OnMoreGamesButtonClick()
	{
        SoundFxManager.instance.buttonTapSound.Play();
        // The Android link is opened whatever platform is running.
        Application.OpenURL(moreGamesLinkANDROID);
	}
    #endregion

    void ShowRateMePanel()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        rateMePanel.SetActive(true);
    }

    public void OnRateMeButtonClick()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        // Example: with a stored 0 and rateMeCount 5, this stores -5, so ten more counted runs
        // pass before the panel shows again.
        PlayerPrefs.SetInt("rateme", PlayerPrefs.GetInt("rateme", 0) - rateMeCount);
        Application.OpenURL(rateMeLinkANDROID);
    }
}
