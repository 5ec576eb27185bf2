/*
 * Runs a timed cutscene as a chain of steps, each started by the one before. After the opening
 * popup, CameraM shakes the camera, and the shake's completion shows a popup whose ok button leads
 * to NextM. The end of Berior's animation then moves the camera, the helicopter flies in two legs,
 * and a Next button appears. The step methods are reached by name as strings, through iTween
 * oncomplete, tk2dButton messages or the iTweens helper, so renaming one breaks the chain
 * silently.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene1 : MonoBehaviour {
	public GameObject Pop;
	public Sprite Texts;

	iTweens ITween = new iTweens ();

	/// <summary>
	/// Both backgrounds spin forever in opposite directions at the same speed. Pop is hidden at
	/// once and shown again by BoxShow one second later.
	/// </summary>
	void Start () {
		GameObject.Find("NextBg").transform.Rotate(new Vector3(0f, 0f, 0f));
		iTween.RotateTo(GameObject.Find("NextBg"), iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));

		GameObject.Find("Next2Bg").transform.Rotate(new Vector3(0f, 0f, 0f));
		iTween.RotateTo(GameObject.Find("Next2Bg"), iTween.Hash("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));

		Pop.SetActive (false);
		StartCoroutine (BoxShow ());
	}
	IEnumerator BoxShow(){
		yield return new WaitForSeconds (1f);
		Pop.SetActive (true);
	}
	void BtnsM(){
		Pop.SetActive (false);
		ITween.Moves ("next", 3.87f, -2.5f, 1f, 0.5f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("Back", 2.75f, -2.5f, 1f, 0.6f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
	}
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	/// <summary>
	/// Starts the cutscene. The one-second wait in AnimPlay comes before the camera is detached and
	/// shaken.
	/// </summary>
	public void CameraM(){
		Debug.Log ("yes");
		StartCoroutine (AnimPlay ());
	}

	IEnumerator AnimPlay(){
		yield return new WaitForSeconds (1f);
		// SmoothFollow2D is removed first, so that it does not fight the shake for the camera's
		// position.
		Destroy (GameObject.Find ("tk2dCamera").GetComponent<SmoothFollow2D>());
		iTween.ShakePosition(GameObject.Find("tk2dCamera"),iTween.Hash("amount", new Vector3( 0.05f, 0.05f,0.1f), "time", 5f, "delay", 0f, "oncomplete", "popupShow", "oncompletetarget", gameObject));
	}

	void popupShow(){
		Pop.SetActive (true);
		// The same popup is reused: its text sprite is swapped and its ok button is rewired to
		// NextM.
		GameObject.Find ("Text1").GetComponent<SpriteRenderer> ().sprite = Texts;
		GameObject.Find ("ok").GetComponent<tk2dButton> ().TouchUp = "NextM";
	}
	void NextM(){
		Pop.SetActive (false);
		GameObject.Find ("Berior").GetComponent<tk2dSpriteAnimator> ().Play ();
		// The camera move is held back until Berior's animation has finished.
		GameObject.Find ("Berior").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = CameraDone;
	}
	void CameraDone(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip){
		Destroy (GameObject.Find ("tk2dCamera").GetComponent<SmoothFollow2D>());
		// The speed is fixed once, using this frame's deltaTime. At 60 fps, 50 × 0.0167 ≈ 0.83, so
		// a slower frame here gives a faster camera move.
		ITween.MovesSpeed ("tk2dCamera", 40.7f, -1.918722f, 50f *Time.deltaTime, 0, iTween.EaseType.linear, "HalicopterM", gameObject);
	}

	void HalicopterM () {
		GameObject.Find ("Halicopter").GetComponent<tk2dSpriteAnimator> ().Play (); 
		GameObject.Find ("Halicopter").GetComponent<AudioSource> ().Play ();
		ITween.MovesSpeed ("Halicopter", 42.09213f, -0.66f, 50f *Time.deltaTime, 1, iTween.EaseType.linear, "Halicopter2M", gameObject);
	}

	void Halicopter2M () {
		ITween.MovesSpeed ("Halicopter", 48.46f, -0.66f, 60f *Time.deltaTime, 0, iTween.EaseType.linear, "NextBtn", gameObject);
	}
	void NextBtn () {
		// Random.Range with ints excludes its upper bound, so this picks TaskP1 to TaskP13, Front1
		// to Front7 and Task1 to Task7.
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource> ().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource> ().Play();
		Debug.Log ("NextBtn");
		ITween.Moves ("Next",  42.06f, -1.91f, 1f, 0.2f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
	}
	/// <summary>
	/// Shows the interstitial before loading build index 2.
	/// </summary>
	void NextScene () {
		TsAdsManager.ShowAdmobInterstitial() ;
		SceneManager.LoadScene (2);
	}

}
