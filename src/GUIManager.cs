/*
 * Shows Game's coin count on a text mesh, reached through a static instance.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	internal static GUIManager instance;
	public TextMesh totalCoinText;

	void Awake()
	{
		instance = this;
	}

	internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString();
	}
}
