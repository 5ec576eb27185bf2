/*
 * Plays levels one to five end to end through Play.Run, each script laying out and wiring the
 * objects a level needs, then pressing, dragging and waiting. The asserts between runs read
 * positions, angles, alphas, button state and particle state. Scene state carries from one Run
 * call to the next within a test, so each step starts from where the earlier waits left things.
 * The printed text from the runs is checked for the ad, rate and scene-load lines that the end
 * buttons lead to.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each level played from the host as a player would: the level loaded, the few objects that it
/// needs laid out and wired, presses and drags, frames run.
/// </summary>
public class LevelTests
{
	[Fact]
	public void RescueIntroShowsThePopupShakesThenPansAndFliesOut ()
	{
		// The camera starts at x 40 and the helicopter at 41, so the later asserts measure from
		// there: the camera pans 0.7 to 40.7 and the helicopter flies about 7.46 to 48.46.
		Run ("load 1\nat Pop 0 0\nat ok 0 -1 Pop\nat tk2dCamera 40 -1.92\nat Halicopter 41 -0.66\n" +
			"button ok - BtnsM\nbutton next - CameraM\nbutton Next - NextScene\nwait 0.9");
		// Hidden after 0.9 s and shown after 1.1 s, so the popup has to appear inside that 0.2 s
		// window.
		Assert.False (GameObject.Find ("Pop").activeSelf);
		Run ("wait 0.2");
		Assert.True (GameObject.Find ("Pop").activeSelf);

		// Closing the popup brings in the next and Back buttons, side by side at y -2.5, within
		// 1.7 s.
		Run ("down ok\nup\nwait 1.7");
		Assert.False (GameObject.Find ("Pop").activeSelf);
		Near (3.87f, -2.5f, At ("next"));
		Near (2.75f, -2.5f, At ("Back"));

		Run ("down next\nup\nwait 6.5");
		Assert.True (GameObject.Find ("Pop").activeSelf);
		Assert.Same (GameObject.Find ("Scene1").GetComponent<Scene1> ().Texts, GameObject.Find ("Text1").GetComponent<SpriteRenderer> ().sprite);
		Near (40, -1.92f, At ("tk2dCamera"));

		// said gathers the printed text of this run and the next two, so the final Contains checks
		// pass wherever in that stretch each line was printed.
		string said = Run ("down ok\nup\nwait 0.5");
		Assert.False (GameObject.Find ("Pop").activeSelf);
		// Closing the popup again does not move the camera at once; the pan and the flight come in
		// the 12.5 s that follow.
		Near (40, -1.92f, At ("tk2dCamera"));
		said += Run ("wait 12.5");
		Near (40.7f, -1.92f, At ("tk2dCamera"));
		Near (48.46f, -0.66f, At ("Halicopter"));
		Near (42.06f, -1.91f, At ("Next"));

		said += Run ("down Next\nup\nwait 0.1");
		Assert.Contains ("NextBtn", said);
		Assert.Contains ("Ads: show the AdMob interstitial", said);
		Assert.Contains ("Loaded scene 2", said);
	}

	[Fact]
	public void FireFightFliesSpraysAndPutsOutTheFiveFires ()
	{
		// FireRemover hangs 2 below the helicopter; by 4.5 s the helicopter has flown in from -9
		// to -3.45.
		Run ("load 2\nat Halicopter -9 1.19\nat FireRemover 0 -2 Halicopter\nadd FireRemover CollisionScript\nat WaterBtn 0 0.148 WaterBtnBg\n" +
			"button RigtBtn HalicopterFwd Stoper\nbutton LeftBtn HalicopterBwd Stoper\nbutton WaterBtn WaterPlayBtn -\nbutton Next - NextScene\nwait 4.5");
		Near (-3.45f, 1.19f, At ("Halicopter"));
		Near (-2.25f, -2.57f, At ("RigtBtn"));
		Near (-3.44f, -2.57f, At ("LeftBtn"));
		Near (3.91f, -2.57f, At ("WaterBtnBg"));

		// Holding right for 0.5 s moves it 0.5 and tilts it -6.93; after release it glides 0.4
		// more in 1 s and levels out. Left mirrors this, so the return lands back on -3.45.
		Run ("down RigtBtn\nwait 0.5");
		Near (-2.95f, 1.19f, At ("Halicopter"));
		Assert.Equal (-6.93f, Turn ("Halicopter"), 0.01);
		Run ("up\nwait 1");
		Near (-2.55f, 1.19f, At ("Halicopter"));
		Assert.Equal (0, Turn ("Halicopter"), 0.01);
		Run ("down LeftBtn\nwait 0.5");
		Assert.Equal (6.93f, Turn ("Halicopter"), 0.01);
		Run ("up\nwait 1");
		Near (-3.45f, 1.19f, At ("Halicopter"));

		// The fires sit at y -0.81, which is 1.19 - 2, right on the FireRemover under the hovering
		// helicopter.
		for (int i = 1; i <= 5; i++)
			Run ("at FireMobile" + i + " -3.45 -0.81\ntag FireMobile" + i + " Fire");
		// Each press toggles the spray. The first turns on the water, its sound, the remover's
		// collider and the fires' triggers, and the second turns them off; 0.6 s of spray is too
		// short to put out the first fire.
		Run ("down WaterBtn\nup\nwait 0.3");
		Assert.True (Playing ("Water"));
		Assert.True (GameObject.Find ("WaterSoundLoop").GetComponent<AudioSource> ().isPlaying);
		Assert.True (GameObject.Find ("FireRemover").GetComponent<BoxCollider2D> ().enabled);
		Assert.True (GameObject.Find ("FireMobile3").GetComponent<BoxCollider2D> ().isTrigger);
		Run ("down WaterBtn\nup\nwait 0.3");
		Assert.False (Playing ("Water"));
		Assert.False (GameObject.Find ("FireRemover").GetComponent<BoxCollider2D> ().enabled);
		Assert.False (GameObject.Find ("FireMobile3").GetComponent<BoxCollider2D> ().isTrigger);
		Assert.False (GameManager.Instance.Fire1);

		// A third press, left on for 3 s, puts out every fire and sets all five flags.
		Run ("down WaterBtn\nup\nwait 3");
		Assert.True (GameObject.Find ("FireMobile5").GetComponent<ParticleSystem> ().startColor.a <= 0);
		Assert.True (Playing ("TaskP12"));
		Assert.False (Playing ("Glow2"));
		Assert.False (GameObject.Find ("WaterSoundLoop").GetComponent<AudioSource> ().isPlaying);
		Assert.True (GameManager.Instance.Fire1 && GameManager.Instance.Fire2 && GameManager.Instance.Fire3 && GameManager.Instance.Fire4 && GameManager.Instance.Fire5);
		// Five seconds later the helicopter rises 3.35 to y 4.54, the right button drops to -4.87
		// and Next appears.
		Run ("wait 5");
		Near (-3.45f, 4.54f, At ("Halicopter"));
		Near (-2.25f, -4.87f, At ("RigtBtn"));
		Near (1.41f, -0.65f, At ("Next"));
		Assert.Contains ("Loaded scene 3", Run ("down Next\nup\nwait 0.1"));
	}

	[Fact]
	public void CraneAndJawLoaderCarryEveryLoadToTheDropPoint ()
	{
		string layout = "load 3\nat Crane -10 -1.18\nat Hook 0 2 Crane\nat Crane1 -12 -1.74\nat Jaw 1 0.5 Crane1\nat J 1 0 Jaw\n" +
			"button Piker ObjectPick -\nbutton Piker1 Object1Pick -\nbutton FarwerdBtn Next Stopr\nbutton BackBtn Back Stopr\nbutton Next - NextScene\n";
		for (int i = 1; i <= 5; i++)
			layout += "at CraneItem" + i + " -2.26 -0.4\nat JawItem" + i + " -2.54 -1.24\n";
		// After 7 s the crane has driven in to x -2.26, right above its loads, with Piker still
		// off.
		Run (layout + "at JawItem3s -2.54 -1.24\nwait 7");
		Near (-2.26f, -1.18f, At ("Crane"));
		Assert.False (Live ("Piker"));

		// Holding forward 1 s moves the crane 1.25, and the camera moves the same 1.25; holding
		// back 1 s returns the crane.
		Run ("down FarwerdBtn\nwait 1\nup\nwait 0.5");
		Near (-1.01f, -1.18f, At ("Crane"));
		Near (1.25f, 0, At ("tk2dCamera"));
		Run ("down BackBtn\nwait 1\nup");
		Near (-2.26f, -1.18f, At ("Crane"));

		Run ("down Circles\ndrag 2.38 -3\nwait 1.3\nup\nwait 0.1");
		Assert.True (Live ("Piker"));
		// Each Piker press carries one load in 14 s to 17.43, -0.48, hands it to Scene3, drives
		// the crane back to -2.26 and turns Piker on again.
		Run ("down Piker\nup\nwait 14");
		Near (17.43f, -0.48f, At ("CraneItem1"));
		Assert.Same (GameObject.Find ("Scene3").transform, GameObject.Find ("CraneItem1").transform.parent);
		Near (-2.26f, -1.18f, At ("Crane"));
		Assert.Equal (2.92f, At ("Arrow").x, 0.01);
		Assert.True (Live ("Piker"));

		for (int i = 2; i <= 5; i++)
			Run ("down Piker\nup\nwait 14");
		Near (17.43f, -0.48f, At ("CraneItem5"));
		Near (17.43f, -1.18f, At ("Crane"));
		Near (-4.54f, -1.74f, At ("Crane1"));
		Assert.True (Live ("Piker1"));

		for (int i = 1; i <= 4; i++)
			Run ("down Piker1\nup\nwait 14");
		// JawItem3s ends 0.04 right of JawItem3, so it rides along with that load.
		Assert.Equal (At ("JawItem3").x + 0.04f, At ("JawItem3s").x, 0.01);
		Assert.Equal (19.38f, At ("JawItem4").x, 0.01);
		Near (3.67f, -0.1f, At ("Next"));
		string said = Run ("down Next\nup\nwait 0.1");
		Assert.Contains ("Ads: show the Unity video ad", said);
		Assert.Contains ("Loaded scene 4", said);
	}

	[Fact]
	public void BarrelLiftFliesEachBarrelToTheTruck ()
	{
		string layout = "load 4\nat Halicopter -5.49 1.65\nat Hook 0 -1 Halicopter\nat Circles 2.38 -2.37\nadd Circles Drag2Control\n" +
			"button Piker ObjectPick -\nbutton Next - NextScene\n";
		for (int i = 1; i <= 5; i++)
			layout += "at NuclearD" + i + (i == 1 ? " -5.49 -0.6\n" : " -5.49 -1.6\n");
		Run (layout + "wait 0.5");
		Assert.False (Live ("Piker"));
		Run ("down Circles\ndrag 2.38 -3\nwait 1.5\nup\nwait 0.1");
		Assert.True (Live ("Piker"));

		Run ("down Piker\nup\nwait 12");
		Near (11.98f, -0.85f, At ("NuclearD1"));
		Assert.Same (GameObject.Find ("Scene4").transform, GameObject.Find ("NuclearD1").transform.parent);
		Near (-5.49f, 1.65f, At ("Halicopter"));
		Assert.Equal (-5.49f, At ("Arrow").x, 0.01);
		// After the first delivery Piker goes off again until the joystick is dragged down once
		// more.
		Assert.False (Live ("Piker"));
		Run ("down Circles\ndrag 2.38 -3\nwait 1\nup\nwait 0.1");
		Assert.True (Live ("Piker"));
		for (int i = 2; i <= 4; i++)
			Run ("down Piker\nup\nwait 12");
		Run ("down Piker\nup\nwait 9");
		Near (11.98f, -1.85f, At ("NuclearD5"));
		Near (6.56f, -0.1f, At ("Next"));
		Assert.Contains ("Loaded scene 5", Run ("down Next\nup\nwait 0.1"));
	}

	[Fact]
	public void TowerBuildPlacesTheBeamMixesAndStacksTheTower ()
	{
		Run ("load 5\nat Halicopter -12 1.83\nat Hook 0 -1 Halicopter\nat Steal -6.94 -0.5\nat Circles 2.14 -6\nat Truck -14 0.57\n" +
			"at Sand -10.5 -1.1\nat Cmnt -10.5 -1.1\nat Halicopter2 -14 1.37\nat GroundTower 0 -1 Halicopter2\nat Circle2 2.14 -6\n" +
			"at GroundTower1 -7.81 -0.5\nat GroundTower2 -7.81 -0.5\nat GroundTower3 -7.81 -0.5\nbutton Piker ObjectPick -\n" +
			"button HomeBg - HomeBtn\nbutton RateBg - RateBtn\nwait 6.5");
		// By 6.5 s the beam hangs on the hook, with its target Steal shown at alpha 0.3.
		Assert.Equal (0.3f, Alpha ("Steal"), 0.01);
		Assert.Same (GameObject.Find ("Hook").transform, GameObject.Find ("StealSet").transform.parent);
		Run ("down Circles\ndrag 2.14 -3\nwait 1\nup\nwait 0.1");
		Assert.Same (GameObject.Find ("Scene5").transform, GameObject.Find ("StealSet").transform.parent);
		Assert.Equal (1, Alpha ("Steal"));
		Assert.Null (GameObject.Find ("Circles").GetComponent<Drag3Control> ());
		Assert.False (Live ("BackBtn"));
		Run ("wait 12");
		Near (-8.17f, 0.57f, At ("Truck"));

		// A drop short of the mixer leaves Sand at -8.33, -1.31. A drop at -6.7, 1 snaps it to
		// -6.353, 1.345, takes away its Drag, tips it 53.3 and starts the pour.
		Run ("down Sand\ndrag -8 -0.5\nwait 0.1\nup");
		Near (-8.33f, -1.31f, At ("Sand"));
		Run ("down Sand\ndrag -6.7 1\nwait 0.1\nup\nwait 1.5");
		Near (-6.353f, 1.345f, At ("Sand"));
		Assert.Null (GameObject.Find ("Sand").GetComponent<Drag> ());
		Assert.True (Playing ("SandParticles"));
		Assert.Equal (53.3f, Turn ("Sand"), 0.01);
		Run ("wait 4");
		// Sand goes back to its start, and Cmnt moves up into Sand's old place at -8.33, -1.31.
		Near (-10.511f, -1.101f, At ("Sand"));
		Near (-8.33f, -1.31f, At ("Cmnt"));
		Run ("down Cmnt\ndrag -6.7 1\nwait 0.1\nup\nwait 4.5");
		Near (-10.511f, -1.101f, At ("Cmnt"));
		Run ("wait 4");
		// Ceament reaches half width 8.5 s after the cement is dropped and full size 4.5 s after
		// that.
		Assert.Equal (0.5f, GameObject.Find ("Ceament").transform.localScale.x, 0.1);
		Run ("wait 4.5");
		Near (1, 1, GameObject.Find ("Ceament").transform.localScale);

		Run ("wait 8.5");
		Near (-7.81f, 1.37f, At ("Halicopter2"));
		Assert.False (Live ("Piker"));
		Run ("down Circle2\ndrag 2.14 -3\nwait 0.9\nup\nwait 0.1");
		Assert.True (Live ("Piker"));
		string said = Run ("down Piker\nup\nwait 6\ndown Piker\nup\nwait 6\ndown Piker\nup\nwait 6");
		for (int i = 1; i <= 3; i++)
			Assert.Equal (1, Alpha ("GroundTower" + i));
		Near (-8.36f, 0.36f, At ("HomeBg"));
		Assert.Contains ("Ads: show the Chartboost ad", said);

		// Rate prints its line, home loads scene 0, and replay on a freshly loaded level 5 loads
		// scene 1.
		Assert.Contains ("Ads: rate us", Run ("down RateBg\nup"));
		Assert.Contains ("Loaded scene 0", Run ("down HomeBg\nup\nwait 0.1"));
		Assert.Contains ("Loaded scene 1", Run ("load 5\nbutton ReplayBg - ReplayBtn\ndown ReplayBg\nup\nwait 0.1"));
	}
}
