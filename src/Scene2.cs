/*
 * Runs the firefighting level. The helicopter flies in and slides in the left, right and water
 * controls. The player then moves it sideways and sprays water until GameManager reports that all
 * five fires are out. The water button toggles between two states by rewriting its own TouchDown
 * message name. Movement uses the Btn1 and Btn2 flags together with Stops to decide whether the
 * helicopter pauses when input ends. Update detects that all fires are out, turns that into a
 * single exit sequence guarded by FireAll, and finishes by showing the Next button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene2 : MonoBehaviour {

	iTweens ITween = new iTweens ();
	/// <summary>
	/// Stops is true only while the player still controls the helicopter. Btn1 and Btn2 record
	/// forward and backward presses made since the last Stoper call.
	/// </summary>
	public bool Stops, Btn1, Btn2;
	/// <summary>
	/// Arrow is made invisible while its tween is stopped and any old effect component is removed.
	/// This way one effect plays at a time and the jump to the new position is never seen.
	/// </summary>
	public void downArrow(float pX, float pY){
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find("Arrow").transform.position = new Vector2 (pX,pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	}
	void Start () {
		Stops = true;
		TsAdsManager.InitializeAdmobInterstitial () ;
		GameObject.Find("NextBg").transform.Rotate(new Vector3(0f, 0f, 0f));
		iTween.RotateTo(GameObject.Find("NextBg"), iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));

		GameObject.Find("Next2Bg").transform.Rotate(new Vector3(0f, 0f, 0f));
		iTween.RotateTo(GameObject.Find("Next2Bg"), iTween.Hash("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));


		// The shared fire flags are cleared here, so flags left over from an earlier play cannot
		// end this level at once.
		GameManager.Instance.Fire1 = false;
		GameManager.Instance.Fire2 = false;
		GameManager.Instance.Fire3 = false;
		GameManager.Instance.Fire4 = false;
		GameManager.Instance.Fire5 = false;
		GameManager.Instance.FireAll = false;
		GameObject.Find ("Halicopter").GetComponent<tk2dSpriteAnimator> ().Play ();
		// FireRemover stays off until water is actually sprayed.
		GameObject.Find ("FireRemover").GetComponent<BoxCollider2D> ().enabled = false;
		Btn1 = false;
		Btn2 = false;
		ITween.Moves ("Halicopter",  -3.450146f, 1.194204f, 3f, 0.5f, iTween.EaseType.linear, "ControlerM", gameObject);
	}
	void ControlerM () {
		ITween.Moves ("RigtBtn",  -2.25f, -2.57f, 0.5f, 0.1f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("LeftBtn",  -3.44f, -2.57f, 0.5f, 0.2f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("WaterBtnBg",  3.91f, -2.57f, 0.5f, 0.3f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
	}
	/// <summary>
	/// The button is disabled while it slides for 0.2 seconds, so taps during the move are ignored.
	/// WaterPlay re-enables it when the move ends.
	/// </summary>
	void WaterPlayBtn () {
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("WaterBtn").GetComponent<BoxCollider> ().enabled = false;
		ITween.Moves ("WaterBtn",  0.01300001f, -0.153f, 0.2f, 0, iTween.EaseType.linear, "WaterPlay", gameObject);
	
	}
	void WaterPlay () {
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("WaterBtn").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Water").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("WaterSoundLoop").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("FireRemover").GetComponent<BoxCollider2D> ().enabled = true;
		// The five fire colliders act as triggers only while water flows, so they register contact
		// with the water.
		for (int i = 1; i <= 5; i++)
			GameObject.Find ("FireMobile" + i).GetComponent<BoxCollider2D> ().isTrigger = true;

		// The same button now calls WaterStopBtn, and WaterStop switches it back. Each tap
		// alternates between the two.
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().TouchDown = "WaterStopBtn";
	}
	void WaterStopBtn () {
		GameObject.Find ("WaterSoundLoop").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("WaterBtn").GetComponent<BoxCollider> ().enabled = false;

		ITween.Moves ("WaterBtn",  0.01300001f, 0.148f, 0.2f, 0, iTween.EaseType.linear, "WaterStop", gameObject);
	
	}
	void WaterStop () {
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("WaterBtn").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("Water").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("FireRemover").GetComponent<BoxCollider2D> ().enabled = false;
		for (int i = 1; i <= 5; i++)
			GameObject.Find ("FireMobile" + i).GetComponent<BoxCollider2D> ().isTrigger = false;
		GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().TouchDown = "WaterPlayBtn";
	}

	/// <summary>
	/// The helicopter moves toward the right bound at x 3.92 and tilts forward. Resume undoes any
	/// pause left by HalicoptrP.
	/// </summary>
	void HalicopterFwd () {
		Btn1 = true;
		iTween.Resume (GameObject.Find ("Halicopter"));
		ITween.MovesSpeed ("Halicopter", 3.92f, 1.194204f, 1f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
		ITween.Rotations ("Halicopter", -6.93f, 0.5f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
	}
	/// <summary>
	/// Releasing a control clears both flags, levels the helicopter, and decides whether to pause
	/// after 0.4 seconds.
	/// </summary>
	void Stoper () 
	{
		if(Stops)
		{
			Btn1 = false;
			Btn2 = false;
			ITween.Rotations ("Halicopter", 0f, 0.4f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
			StartCoroutine (HalicoptrP ()) ;
		}
	}

	IEnumerator HalicoptrP(){
		yield return new WaitForSeconds (0.4f);
		// A press made during the 0.4-second wait sets Btn1 or Btn2 again, so the helicopter keeps
		// moving rather than pausing. Stops is checked again in case the level ended during the
		// wait.
		if (Stops) {
			if (Btn1 || Btn2) {
				Debug.Log ("Ne");
				iTween.Resume (GameObject.Find ("Halicopter"));
			} else if (!Btn1 || !Btn2) {
				Debug.Log ("ye");
				iTween.Pause (GameObject.Find ("Halicopter"));
			}
		}
	}
	void HalicopterBwd () {
		Btn2 = true;
		iTween.Resume (GameObject.Find ("Halicopter"));
		ITween.MovesSpeed ("Halicopter", -4.36f, 1.194204f, 1f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
		ITween.Rotations ("Halicopter", 6.93f, 0.4f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Checked every frame, but FireAll is set at the end of the block, so the exit sequence
		// starts only once. Setting Stops to false keeps Stoper from pausing the helicopter's
		// climb.
		if (!GameManager.Instance.FireAll) {
			if (GameManager.Instance.Fire1 && GameManager.Instance.Fire2 && GameManager.Instance.Fire3 && GameManager.Instance.Fire4 && GameManager.Instance.Fire5) {
				Stops = false;
				ITween.Rotations ("Halicopter", 0f, 0.4f, 0f, iTween.EaseType.linear , string.Empty, gameObject);
				GameObject.Find ("Water").GetComponent<ParticleSystem> ().Stop ();
				GameObject.Find ("WaterSoundLoop").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("WaterBtn").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("LeftBtn").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("RigtBtn").GetComponent<BoxCollider> ().enabled = false;
				ITween.Moves ("RigtBtn", -2.25f, -4.87f, 0.5f, 0.1f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
				ITween.Moves ("LeftBtn", -3.44f, -4.87f, 0.5f, 0.2f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
				ITween.Moves ("WaterBtnBg", 3.91f, -4.87f, 0.5f, 0.3f, iTween.EaseType.easeInElastic, string.Empty, gameObject); 
				// The helicopter climbs straight up from its current x to y 4.54, and the Next
				// button follows.
				ITween.Moves ("Halicopter", GameObject.Find ("Halicopter").transform.position.x, 4.54f, 3f, 0.5f, iTween.EaseType.linear, "NextBtn", gameObject);
				GameManager.Instance.FireAll = true;
			}
		}
	}

	void NextBtn () {
		// The random ranges match Scene1: TaskP1 to TaskP13, Front1 to Front7 and Task1 to Task7.
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource> ().Play();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource> ().Play();
		ITween.Moves ("Next",  1.41f, -0.65f, 1f, 0.2f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
	}
	/// <summary>
	/// Loads build index 3 without showing an ad. Start only initialises the interstitial here.
	/// </summary>
	void NextScene () {
		SceneManager.LoadScene (3);
	}
}
