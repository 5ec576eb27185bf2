/*
 * Keeps a single persistent instance: any later copy destroys its own object in Awake, while the
 * first survives scene loads.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {

	static BgSoundController instance = null;

	public static BgSoundController Instance {
		get{ return instance; }
	}

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
}
