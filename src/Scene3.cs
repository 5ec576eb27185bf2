/*
 * Runs a two-phase loading scene in which the vehicle Crane, then the vehicle Crane1, each carries
 * numbered items one at a time to a drop point at x 17.43. Control moves through a chain of
 * tweens, each naming the method of this class that continues the sequence, starting in Start with
 * Crane driving in. Update polls every frame whether Hook is over CraneItem{Items} or J is over
 * JawItem{ItemsJaw}, and enables the pick button Piker or Piker1 only while the GameManager flags
 * Picker or Crane allow it. A pick attaches the item, drives it off, releases it and increments
 * the counter; the vehicle then returns to the saved Positions or, after the last item, hands over
 * to the next phase or the Next button. The bool fields gate the drive and pause handlers so they
 * do nothing while a carry is under way.
 */
using UnityEngine;

public class Scene3 : MonoBehaviour
{
	/// <summary>
	/// Gates Stopr; ObjectPick clears it and TruckBM sets it again, so the tyres, camera and Crane
	/// cannot be paused during a carry. Stoper2 plays the same role for TStopr in the Crane1 phase.
	/// </summary>
	public bool Stoper; 
	public bool Stoper2; 
	/// <summary>
	/// Gates Next and Back; it is false from ObjectPick until AllControllAl, so the drive buttons
	/// do nothing while an item is carried. Truck2BtnStop gates TractorNext and TractorBack the
	/// same way.
	/// </summary>
	public bool Truck1BtnStop; 
	public bool Truck2BtnStop; 

	/// <summary>
	/// Helper whose Moves and MovesSpeed calls take an object name, a target x and y, two numbers,
	/// an ease, a follow-up method name (empty for none) and this object.
	/// </summary>
	iTweens ITween = new iTweens ();
	/// <summary>
	/// 1-based index of the CraneItem the hook must reach next; items 1 to 5 can be picked, and
	/// reaching 6 ends the Crane phase.
	/// </summary>
	public int  Items;
	/// <summary>
	/// 1-based index of the JawItem to pick next; items 1 to 4 can be picked, and reaching 5 ends
	/// the Crane1 phase.
	/// </summary>
	public int  ItemsJaw;
	/// <summary>
	/// Local position of the active vehicle, saved when an item is picked and used as the return
	/// target once it is dropped; both phases share it, since they never overlap.
	/// </summary>
	public Vector3 Positions; 

	/// <summary>
	/// Moves the single Arrow sprite to (pX, pY) and restarts it with a fresh DownArrowEffect,
	/// hidden while it is changed so no half-updated state shows.
	/// </summary>
	public void downArrow(float pX, float pY)
	{
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			// Destroy takes effect at the end of the frame, so the removed effect is still
			// attached when the new one is added below.
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
			
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}

		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
	}

	// Use this for initialization
	void Start ()
	{
		// All four gates start open, and both counters start at their first item.
		Stoper = true;
		Stoper2 = true;
		Truck1BtnStop = true;
		Truck2BtnStop = true;

		GameObject.Find ("NextBg").transform.Rotate (new Vector3 (0, 0, 0));
		// These loops spin NextBg and Next2Bg in opposite directions indefinitely, since nothing
		// in this class stops them.
		iTween.RotateTo (GameObject.Find ("NextBg"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
		GameObject.Find ("Next2Bg").transform.Rotate (new Vector3 (0, 0, 0));
		iTween.RotateTo (GameObject.Find ("Next2Bg"), iTween.Hash ("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));

		Items = 1;
		ItemsJaw = 1;

		// Both pick checks in Update are enabled from the start, while both pick buttons stay
		// disabled until Update finds the grabber over an item.
		GameManager.Instance.Picker = true;
		GameManager.Instance.Crane = true;

		GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Piker1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker1").GetComponent<BoxCollider> ().enabled = false;

		// Drives Crane in to x -2.26 while its three tyres spin; BtnsM continues the sequence.
		ITween.Moves ("Crane", -2.26f, -1.18f, 4f, 0.5f, iTween.EaseType.linear, "BtnsM", gameObject);

		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
			iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}
	}

	/// <summary>
	/// Stops the tyres once Crane has arrived and slides the drive buttons, joystick and pick
	/// button onto the screen.
	/// </summary>
	void BtnsM ()
	{
		for (int i = 1; i <= 3; i++) 
		{
			iTween.Stop (GameObject.Find ("Tyre" + i));
		}
		ITween.Moves ("BackBtn", -3.976245f, -2.67f, 1f, 0.5f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("FarwerdBtn", -3.01f, -2.67f, 1f, 0.6f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("Circles", 2.384982f, -2.374944f, 1f, 0.7f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("Joystick", 2.384982f, -2.35217f, 1f, 0.7f, iTween.EaseType.easeOutElastic, "BtnsAL", gameObject);
		// Piker is the last to arrive, and ControllD continues from its move.
		ITween.Moves ("Piker", 3.84f, -2.35f, 1f, 0.8f, iTween.EaseType.easeOutElastic, "ControllD", gameObject);
	}

	/// <summary>
	/// Shows the down arrow at (0.05, 0.07), makes Circles draggable and starts Arrow1 moving back
	/// and forth in local space.
	/// </summary>
	void ControllD ()
	{
		downArrow (0.05f, 0.07f);
		GameObject.Find ("Circles").AddComponent<DragControl> ();
		GameObject.Find ("Arrow1").transform.parent = GameObject.Find ("Arrow1").transform;
		GameObject.Find ("Arrow1").transform.localPosition = new Vector3 (0.28f, -0.38f, 0);
		// A plain loop restarts from (0.28, -0.38) after each one-second move to (0.26, 0.12).
		iTween.MoveTo (GameObject.Find ("Arrow1"), iTween.Hash 
			("x", 0.26f,
				"y", 0.12f,
				"time", 1f,
				"islocal", true,
				"easetype", iTween.EaseType.linear,
				"looptype", iTween.LoopType.loop
			));
	}

	/// <summary>
	/// Forward drive for Crane: resumes any tweens Stopr paused, then moves the camera to x 4.81
	/// and Crane to x 7.82, with TyresStop following the Crane move.
	/// </summary>
	void Next ()
	{
		if (Truck1BtnStop) {
			iTween.Resume (GameObject.Find ("tk2dCamera"));
			iTween.Resume (GameObject.Find ("Crane"));
			// The speed is taken from the current frame time, for example 75 * 0.02 = 1.5 at 50
			// frames per second, and the tyre speed below is forty times that value.
			ITween.MovesSpeed ("tk2dCamera", 4.81f, 0, 75 * Time.deltaTime, 0, iTween.EaseType.linear, string.Empty, gameObject);
			ITween.MovesSpeed ("Crane", 7.82f, -1.18f, 75 * Time.deltaTime, 0, iTween.EaseType.linear, "TyresStop", gameObject);

			for (int i = 1; i <= 3; i++) {
				iTween.Resume (GameObject.Find ("Tyre" + i));
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 75 * 40f * Time.deltaTime, "easeType", iTween.EaseType.linear));
			}
		}
	}

	/// <summary>
	/// Mirror of Next: the camera goes to x -4.75 and Crane back to its start x -2.26, with the
	/// tyres turning the opposite way (+1080).
	/// </summary>
	void Back ()
	{
		if (Truck1BtnStop) {
			iTween.Resume (GameObject.Find ("tk2dCamera"));
			iTween.Resume (GameObject.Find ("Crane"));
			ITween.MovesSpeed ("tk2dCamera", -4.75f, 0, 75 * Time.deltaTime, 0f, iTween.EaseType.linear, string.Empty, gameObject);
			ITween.MovesSpeed ("Crane", -2.26f, -1.18f, 75 * Time.deltaTime, 0f, iTween.EaseType.linear, "TyresStop", gameObject);

			for (int i = 1; i <= 3; i++) {
				iTween.Resume (GameObject.Find ("Tyre" + i));
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 75 * 40f * Time.deltaTime, "easeType", iTween.EaseType.linear));
			}
		}
	}

	/// <summary>
	/// Pauses rather than stops the tyre tweens, so Next or Back can resume them.
	/// </summary>
	void TyresStop ()
	{
		for (int i = 1; i <= 3; i++) {
			iTween.Pause (GameObject.Find ("Tyre" + i));
		}
	}

	/// <summary>
	/// Freezes the tyres, camera and Crane mid-move while Stoper is set, leaving their tweens
	/// paused so Next or Back can resume them.
	/// </summary>
	void Stopr ()
	{
		if (Stoper) {
			for (int i = 1; i <= 3; i++) {
				iTween.Pause (GameObject.Find ("Tyre" + i));
			}
			iTween.Pause (GameObject.Find ("tk2dCamera"));
			iTween.Pause (GameObject.Find ("Crane"));
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Reapplied every frame, so landscape-left is held for the whole scene.
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if (GameManager.Instance.Picker) {
			// Hook must be strictly inside a 1 by 1 square centred on the item; for an item at (3,
			// -1), Hook x must lie in (2.5, 3.5) and y in (-1.5, -0.5).
			if (GameObject.Find ("Hook").transform.position.x > GameObject.Find ("CraneItem" + Items).transform.position.x - 0.5f
				&& GameObject.Find ("Hook").transform.position.y > GameObject.Find ("CraneItem" + Items).transform.position.y - 0.5f
				&& GameObject.Find ("Hook").transform.position.x < GameObject.Find ("CraneItem" + Items).transform.position.x + 0.5f
				&& GameObject.Find ("Hook").transform.position.y < GameObject.Find ("CraneItem" + Items).transform.position.y + 0.5f) {
				Debug.Log ("Set3");
				GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = true;
				// The check keeps Piker from getting a second ButtonEffect on each frame the hook
				// stays in range.
				if (GameObject.Find ("Piker").GetComponent<ButtonEffect> () == null) {
					GameObject.Find ("Piker").AddComponent<ButtonEffect> ();
				}
			} else {
				// On leaving range, the effect is removed, its tween stopped and the button's
				// rotation reset to zero, so Piker is left upright and inert.
				if (GameObject.Find ("Piker").GetComponent<ButtonEffect> () != null) {
					Destroy (GameObject.Find ("Piker").GetComponent<ButtonEffect> ());
					iTween.Stop (GameObject.Find ("Piker"));
					GameObject.Find ("Piker").transform.localRotation = Quaternion.Euler (0, 0, 0);
				} 

				GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = false;
			}
		}

		// Same test for the Crane1 phase, with J against JawItem{ItemsJaw} and Piker1 as the
		// button.
		if (GameManager.Instance.Crane) {
			if (GameObject.Find ("J").transform.position.x > GameObject.Find ("JawItem" + ItemsJaw).transform.position.x - 0.5f
				&& GameObject.Find ("J").transform.position.y > GameObject.Find ("JawItem" + ItemsJaw).transform.position.y - 0.5f
				&& GameObject.Find ("J").transform.position.x < GameObject.Find ("JawItem" + ItemsJaw).transform.position.x + 0.5f
				&& GameObject.Find ("J").transform.position.y < GameObject.Find ("JawItem" + ItemsJaw).transform.position.y + 0.5f) {
				Debug.Log ("P3");
				GameObject.Find ("Piker1").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("Piker1").GetComponent<BoxCollider> ().enabled = true;
				if (GameObject.Find ("Piker1").GetComponent<ButtonEffect> () == null) {
					GameObject.Find ("Piker1").AddComponent<ButtonEffect> ();
				}
			} else {
				if (GameObject.Find ("Piker1").GetComponent<ButtonEffect> () != null) {
					Destroy (GameObject.Find ("Piker1").GetComponent<ButtonEffect> ());
					iTween.Stop (GameObject.Find ("Piker1"));
					GameObject.Find ("Piker1").transform.localRotation = Quaternion.Euler (0, 0, 0);
				} 

				GameObject.Find ("Piker1").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("Piker1").GetComponent<BoxCollider> ().enabled = false;
			}
		}
	}
		
	/// <summary>
	/// Handles the Piker press: attaches CraneItem{Items} to Hook, locks out every control and
	/// drives Crane to x 17.43, where TruckBM drops the item.
	/// </summary>
	void ObjectPick ()
	{
		// Closing both gates keeps Next, Back and Stopr from changing the carry while it runs.
		Stoper = false;
		Truck1BtnStop = false;

		// Random.Range with int bounds excludes the upper bound, so these pick TaskP1 to TaskP13,
		// Front1 to Front7 and Task1 to Task7.
		GameObject.Find ("TaskP" + Random.Range (1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();

		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		// Saved before the drive so TruckBM can return Crane to the spot where the pick happened.
		Positions =  GameObject.Find ("Crane").transform.localPosition;

		Destroy (GameObject.Find ("Piker").GetComponent<ButtonEffect> ());
		iTween.Stop (GameObject.Find ("Piker"));
		GameObject.Find ("Piker").transform.localRotation = Quaternion.Euler (0, 0, 0);

		// Turning off the pick check stops Update from re-enabling Piker while the item is on the
		// hook.
		GameManager.Instance.Picker = false;

		GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = false;

		// Parenting to Hook with a zero local position makes the item follow the hook during the
		// drive.
		GameObject.Find ("CraneItem" + Items).transform.parent = GameObject.Find ("Hook").transform;
		GameObject.Find ("CraneItem" + Items).transform.localPosition = new Vector3 (0, 0, 0);

		iTween.Pause (GameObject.Find ("BackBtn"));
		iTween.Pause (GameObject.Find ("FarwerdBtn"));
		iTween.Pause (GameObject.Find ("tk2dCamera"));

		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("BackBtn").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("FarwerdBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("FarwerdBtn").GetComponent<BoxCollider> ().enabled = false;

		// Circles loses its dragging and collider and moves to z 10 for the duration of the carry.
		Destroy (GameObject.Find ("Circles").GetComponent<DragControl> ());
		Destroy (GameObject.Find ("Circles").GetComponent<BoxCollider> ());
	
		GameObject.Find ("Circles").transform.localPosition = new Vector3 (2.384982f, -2.374944f, 10f);

		// Items 1 and 2 give identical branches; only later items spin the tyres at 80 instead of
		// 100.
		if (Items == 1) {
			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
			}
			ITween.MovesSpeed ("Crane", 17.43f, -1.18f, 200 * Time.deltaTime, 0f, iTween.EaseType.linear, "TruckBM", gameObject);
		} else if (Items == 2) {
			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
			}
			ITween.MovesSpeed ("Crane", 17.43f, -1.18f, 200 * Time.deltaTime, 0f, iTween.EaseType.linear, "TruckBM", gameObject);
		} else {

			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 80f, "easeType", iTween.EaseType.linear));
			}
			ITween.MovesSpeed ("Crane", 17.43f, -1.18f, 200 * Time.deltaTime, 0f, iTween.EaseType.linear, "TruckBM", gameObject);
		}

	}

	/// <summary>
	/// Handles the Piker1 press: attaches JawItem{ItemsJaw} to Jaw, tilts Jaw, locks the Crane1
	/// controls and drives Crane1 to x 17.43, where Truck1BM drops the item.
	/// </summary>
	void Object1Pick ()
	{
		Truck2BtnStop = false;
		Stoper2 = false;

		GameObject.Find ("TaskP" + Random.Range (1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();

		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);

		for (int i = 1; i <= 2; i++) {
			GameObject.Find ("CTyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
			iTween.RotateTo (GameObject.Find ("CTyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}
		// Overwrites the shared return target; the Crane phase has ended by now, so its saved
		// value is no longer used.
		Positions =  GameObject.Find ("Crane1").transform.localPosition;

		Destroy (GameObject.Find ("Piker1").GetComponent<ButtonEffect> ());
		iTween.Stop (GameObject.Find ("Piker1"));
		GameObject.Find ("Piker1").transform.localRotation = Quaternion.Euler (0, 0, 0);

		// Turning off the jaw check stops Update from re-enabling Piker1 while the item is
		// carried.
		GameManager.Instance.Crane = false;

		GameObject.Find ("Piker1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker1").GetComponent<BoxCollider> ().enabled = false;

		iTween.Pause (GameObject.Find ("CraneBackBtn"));
		iTween.Pause (GameObject.Find ("CraneFarwerdBtn"));
		iTween.Pause (GameObject.Find ("tk2dCamera"));

		// Item 3 has a companion object, JawItem3s, that is attached alongside it at its own
		// offset; the other items are attached alone and rescaled.
		if (ItemsJaw == 3) {
			GameObject.Find ("JawItem" + ItemsJaw).transform.parent = GameObject.Find ("Jaw").transform;
			GameObject.Find ("JawItem3s").transform.parent = GameObject.Find ("Jaw").transform;
			GameObject.Find ("JawItem" + ItemsJaw).transform.localPosition = new Vector3 (1.17f, 0.25f, 0);
			GameObject.Find ("JawItem3s").transform.localPosition = new Vector3 (1.212873f, 0.1902632f, 0);


			// Tilts Jaw to 21.78 degrees over half a second, while it carries the item; Truck1BM
			// brings it back to zero.
			iTween.RotateTo (GameObject.Find ("Jaw"), 
				iTween.Hash ("z", 21.78f, "time", 0.5f, 
					"easeType", iTween.EaseType.linear));
			
			GameObject.Find ("CraneBackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("CraneBackBtn").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("CraneFarwerdBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("CraneFarwerdBtn").GetComponent<BoxCollider> ().enabled = false;
			ITween.MovesSpeed ("Crane1", 17.43f, -1.18f, 200 * Time.deltaTime, 0.2f, iTween.EaseType.linear, "Truck1BM", gameObject);
		} else {

			GameObject.Find ("JawItem" + ItemsJaw).transform.parent = GameObject.Find ("Jaw").transform;
			GameObject.Find ("JawItem" + ItemsJaw).transform.localPosition = new Vector3 (0.95f, 0.29f, 0);
			GameObject.Find ("JawItem" + ItemsJaw).transform.localScale = new Vector3 (1f, 0.73f, 0);

			iTween.RotateTo (GameObject.Find ("Jaw"), 
				iTween.Hash ("z", 21.78f, "time", 0.5f, 
					"easeType", iTween.EaseType.linear));

			iTween.Pause (GameObject.Find ("CraneBackBtn"));
			iTween.Pause (GameObject.Find ("CraneFarwerdBtn"));
			GameObject.Find ("CraneBackBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("CraneFarwerdBtn").GetComponent<BoxCollider> ().enabled = false;

			ITween.MovesSpeed ("Crane1", 17.43f, -1.18f, 200 * Time.deltaTime, 0.2f, iTween.EaseType.linear, "Truck1BM", gameObject);
		}

	}

	/// <summary>
	/// Runs when Crane reaches the drop point: releases the item into Scene3, advances Items, then
	/// either returns Crane or ends the phase.
	/// </summary>
	void TruckBM ()
	{
		// Reopens Stopr for the return trip, while Truck1BtnStop stays closed until AllControllAl.
		Stoper = true;
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("Tyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
			iTween.RotateTo (GameObject.Find ("Tyre" + i), iTween.Hash ("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
		}
			
		GameObject.Find ("CraneItem" + Items).transform.parent = GameObject.Find ("Scene3").transform;

		// After the fifth drop, Items becomes 6 and the controls slide off, with CameraM
		// continuing; AllControllAl is not reached, so Picker stays false and Update never looks
		// for CraneItem6.
		Items += 1;
		if (Items > 5) {
			ITween.Moves ("BackBtn", -3.976245f, -4.76f, 1f, 0.5f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("FarwerdBtn", -3.01f, -4.76f, 1f, 0.6f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("Circles", 2.384982f, -5.33f, 1f, 0.7f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("Joystick", 2.384982f, -5.33f, 1f, 0.7f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("Piker", 3.84f, -4.4f, 1f, 0.8f, iTween.EaseType.easeInElastic, "CameraM", gameObject);
		}

		else if (Items==2) {
			// Uses iTween's own oncomplete, so AllControllAl runs when Crane is back at Positions;
			// the Items 2, 3 and remaining branches are identical.
			iTween.MoveTo (GameObject.Find ("Crane"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControllAl",
					"oncompletetarget", gameObject
				));
		} else if (Items==3) {
			iTween.MoveTo (GameObject.Find ("Crane"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControllAl",
					"oncompletetarget", gameObject
				));
		}

		else {
			iTween.MoveTo (GameObject.Find ("Crane"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControllAl",
					"oncompletetarget", gameObject
				));
		}
	}

	/// <summary>
	/// Hands control back after a return trip: reopens the drive gate, resumes and enables the
	/// drive buttons, stops the tyres and re-arms the pick check.
	/// </summary>
	void AllControllAl ()
	{
		Truck1BtnStop = true;
		iTween.Resume (GameObject.Find ("BackBtn"));
		iTween.Resume (GameObject.Find ("FarwerdBtn"));

		for (int i = 1; i <= 3; i++) {
			iTween.Stop (GameObject.Find ("Tyre" + i));
		}

		GameManager.Instance.Picker = true;
		// The arrow marks the next item; for example, after the first drop Items is 2 and it
		// appears at (2.92, -0.14).
		if (Items == 2) {
			downArrow (2.92f, -0.14f);
		}
		if (Items == 3) {
			downArrow (5.81f, -0.54f);
		}
		if (Items == 4) {
			downArrow (5.96f, -1.04f);
		}
		if (Items == 5) {
			downArrow (6.12f, -1.78f);
		}

		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("BackBtn").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("FarwerdBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("FarwerdBtn").GetComponent<BoxCollider> ().enabled = true;

		// Re-adds the DragControl that ObjectPick destroyed.
		GameObject.Find ("Circles").AddComponent<DragControl> ();
	}

	/// <summary>
	/// Starts the Crane1 phase by panning the camera to x -4.75, then Crane2M.
	/// </summary>
	void CameraM ()
	{
		ITween.Moves ("tk2dCamera", -4.75f, 0, 1, 0.6f, iTween.EaseType.linear, "Crane2M", gameObject);
	}

	/// <summary>
	/// Drives Crane1 in to (-4.54, -1.74) with its two tyres spinning, then TractorContrlM.
	/// </summary>
	void Crane2M ()
	{
		for (int i = 1; i <= 2; i++) {
			GameObject.Find ("CTyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
			iTween.RotateTo (GameObject.Find ("CTyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}
		ITween.MovesSpeed ("Crane1", -4.54f, -1.74f, 200 * Time.deltaTime, 0f, iTween.EaseType.linear, "TractorContrlM", gameObject);
	}

	/// <summary>
	/// Stops Crane1's tyres on arrival and slides its drive buttons and Piker1 in; BtnAl continues
	/// from Piker1's move.
	/// </summary>
	void TractorContrlM ()
	{
		for (int i = 1; i <= 2; i++) {
			iTween.Stop (GameObject.Find ("CTyre" + i));
		}
		ITween.Moves ("CraneBackBtn", -3.976246f, -2.67f, 1f, 0.5f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("CraneFarwerdBtn", -3.01f, -2.67f, 1f, 0.6f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
		ITween.Moves ("Piker1", 3.84f, -2.35f, 1f, 0.6f, iTween.EaseType.easeOutElastic, "BtnAl", gameObject); 
	}

	/// <summary>
	/// Shows the arrow over the first JawItem at (-2.36, -0.97) and enables parts of the Crane1
	/// drive buttons.
	/// </summary>
	void BtnAl ()
	{
		downArrow (-2.36f, -0.97f);
		GameObject.Find ("CraneFarwerdBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("CraneBackBtn").GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Forward drive for Crane1, built like Next, with Crane1 going to x 7.32, TTyresStop following
	/// and the gate Truck2BtnStop.
	/// </summary>
	void TractorNext ()
	{
		if (Truck2BtnStop) {
			iTween.Resume (GameObject.Find ("tk2dCamera"));
			iTween.Resume (GameObject.Find ("Crane1"));
			ITween.MovesSpeed ("tk2dCamera", 4.81f, 0, 75 * Time.deltaTime, 0, iTween.EaseType.linear, string.Empty, gameObject);
			ITween.MovesSpeed ("Crane1", 7.32f, -1.18f, 75 * Time.deltaTime, 0, iTween.EaseType.linear, "TTyresStop", gameObject);

			for (int i = 1; i <= 2; i++) {
				iTween.Resume (GameObject.Find ("CTyre" + i));
				GameObject.Find ("CTyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("CTyre" + i), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 75 * 40f * Time.deltaTime, "easeType", iTween.EaseType.linear));
			}
		}
	}

	/// <summary>
	/// Reverse drive for Crane1 back to its arrival point (-4.54, -1.74), with the tyres turning
	/// the opposite way.
	/// </summary>
	void TractorBack ()
	{
		if (Truck2BtnStop) {
			iTween.Resume (GameObject.Find ("tk2dCamera"));
			iTween.Resume (GameObject.Find ("Crane1"));
			ITween.MovesSpeed ("tk2dCamera", -4.75f, 0, 75 * Time.deltaTime, 0, iTween.EaseType.linear, string.Empty, gameObject);
			ITween.MovesSpeed ("Crane1", -4.54f, -1.74f, 75 * Time.deltaTime, 0, iTween.EaseType.linear, "TTyresStop", gameObject);

			for (int i = 1; i <= 2; i++) {
				iTween.Resume (GameObject.Find ("CTyre" + i));
				GameObject.Find ("CTyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
				iTween.RotateTo (GameObject.Find ("CTyre" + i), iTween.Hash ("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 75 * 40f * Time.deltaTime, "easeType", iTween.EaseType.linear));
			}
		}
	}

	/// <summary>
	/// Pauses Crane1's two tyres so TractorNext or TractorBack can resume them.
	/// </summary>
	void TTyresStop ()
	{
		for (int i = 1; i <= 2; i++) {
			iTween.Pause (GameObject.Find ("CTyre" + i));
		}
	}

	/// <summary>
	/// Freezes Crane1's tyres, the camera and Crane1 while Stoper2 is set; Object1Pick clears it
	/// for the carry.
	/// </summary>
	void TStopr ()
	{
		if (Stoper2) {
			for (int i = 1; i <= 2; i++) {
				iTween.Pause (GameObject.Find ("CTyre" + i));
			}
			iTween.Pause (GameObject.Find ("tk2dCamera"));
			iTween.Pause (GameObject.Find ("Crane1"));
		}
	}

	/// <summary>
	/// Runs when Crane1 reaches the drop point: levels Jaw, releases the item (and JawItem3s for
	/// item 3) into Scene3, advances ItemsJaw, then returns Crane1 or ends the phase.
	/// </summary>
	void Truck1BM ()
	{
		Stoper2 = true;
		for (int i = 1; i <= 2; i++) {
			GameObject.Find ("CTyre" + i).transform.Rotate (new Vector3 (0, 0, 0));
			iTween.RotateTo (GameObject.Find ("CTyre" + i), iTween.Hash ("z", 1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		}

		iTween.RotateTo (GameObject.Find ("Jaw"), 
			iTween.Hash ("z", 0f, "time", 0.5f, 
				"easeType", iTween.EaseType.linear));

		if (ItemsJaw == 3) {
			GameObject.Find ("JawItem" + ItemsJaw).transform.parent = GameObject.Find ("Scene3").transform;
			GameObject.Find ("JawItem3s").transform.parent = GameObject.Find ("Scene3").transform;

		} else {
			GameObject.Find ("JawItem" + ItemsJaw).transform.parent = GameObject.Find ("Scene3").transform;
		}

		// After the fourth drop, ItemsJaw becomes 5 and the controls slide off, with NextBtn
		// continuing; AllControll2Al is not reached, so the jaw check stays off.
		ItemsJaw += 1;
		if (ItemsJaw > 4) {
			ITween.Moves ("CraneBackBtn", -3.976245f, -4.76f, 1f, 0.5f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("CraneFarwerdBtn", -3.01f, -4.76f, 1f, 0.6f, iTween.EaseType.easeInElastic, string.Empty, gameObject);
			ITween.Moves ("Piker1", 3.84f, -4.4f, 1f, 0.8f, iTween.EaseType.easeInElastic, "NextBtn", gameObject);
		} else if (ItemsJaw==2) {
			iTween.MoveTo (GameObject.Find ("Crane1"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControll2Al",
					"oncompletetarget", gameObject
				));
		} else if (ItemsJaw==3) {
			iTween.MoveTo (GameObject.Find ("Crane1"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControll2Al",
					"oncompletetarget", gameObject
				));
		}

		else {
			iTween.MoveTo (GameObject.Find ("Crane1"), iTween.Hash
				(
					"position", Positions,
					"speed", 200f * Time.deltaTime,
					"islocal", true,
					"easetype", iTween.EaseType.linear,
					"oncomplete", "AllControll2Al",
					"oncompletetarget", gameObject
				));
		}
	}

	/// <summary>
	/// Counterpart of AllControllAl for Crane1: reopens Truck2BtnStop, resumes and enables the
	/// Crane1 buttons, stops its tyres and re-arms the jaw check.
	/// </summary>
	void AllControll2Al ()
	{
		Truck2BtnStop = true;
		iTween.Resume (GameObject.Find ("CraneBackBtn"));
		iTween.Resume (GameObject.Find ("CraneFarwerdBtn"));

		for (int i = 1; i <= 2; i++) {
			iTween.Stop (GameObject.Find ("CTyre" + i));
		}

		GameManager.Instance.Crane = true;
		// For example, after the first drop ItemsJaw is 2 and the arrow appears at (0, -0.97).
		if (ItemsJaw == 2) {
			downArrow (0, -0.97f);
		}
		if (ItemsJaw == 3) {
			downArrow (1.752f, -0.962f);
		}
		if (ItemsJaw == 4) {
			downArrow (4.353f, -1.241f);
		}
		GameObject.Find ("CraneBackBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("CraneBackBtn").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("CraneFarwerdBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("CraneFarwerdBtn").GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Plays a random particle effect and two random sounds, then slides the Next button onto the
	/// screen.
	/// </summary>
	void NextBtn ()
	{
		GameObject.Find ("TaskP" + Random.Range (1, 14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
		ITween.Moves ("Next", 3.67f, -0.1f, 1f, 0.2f, iTween.EaseType.easeOutElastic, string.Empty, gameObject);
	}

	/// <summary>
	/// Shows an ad through TsAdsManager, then loads the scene at build index 4.
	/// </summary>
	void NextScene ()
	{
		TsAdsManager.ShowUnityAd ();
		UnityEngine.SceneManagement.SceneManager.LoadScene (4);
	}
}
