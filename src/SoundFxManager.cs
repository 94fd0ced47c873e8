/*
 * Exposes the button tap sound to other scripts through a static instance.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour
{
	internal static SoundFxManager instance;
	public AudioSource buttonTapSound;

	void Awake()
	{
		instance = this;
	}
}
