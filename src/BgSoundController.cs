/*
 * Keeps one object alive across scene loads: the first instance to wake becomes the shared one,
 * and later duplicates destroy their own object.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
	
	private static BgSoundController instance = null;

	public static BgSoundController Instance {
		get {
			return instance;
		}
	}

		void Awake ()
		{
		if (instance != null && instance != this) {
						Destroy (this.gameObject);
						return;
				} else {
						instance = this;
				}
		DontDestroyOnLoad (this.gameObject);
		}
}
