/*
 * Store popup: coin pack taps play the tap sound and pass the product name to InAppController;
 * close destroys the popup.
 */
using UnityEngine;

public class StoreScreen : MonoBehaviour
{
	internal static StoreScreen instance;

	void Awake()
	{
		instance = this;
	}

	void OnCoinPackButtonClicked(string productIdentifier)
	{
		SoundFxManager.instance.buttonTapSound.Play();
		InAppController.instance.PurchaseProduct(productIdentifier);
	}

	void OnCloseButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		Destroy(gameObject);
	}
}
