/*
 * Checks the music singleton, the looping effects, the joysticks, the fire fading, button presses,
 * helicopter steering and the host's handling of bad script lines, one level-independent rule per
 * test. Watch samples values frame by frame so that the effect test can check the range each
 * oscillation covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The music, the effects and the joystick, then the rules that the levels rest on.
/// </summary>
public class PartTests
{
	/// <summary>
	/// Runs frames one by one and gives what each read saw on each frame.
	/// </summary>
	static List<float>[] Watch (float seconds, params Func<float>[] reads)
	{
		List<float>[] seen = reads.Select (r => new List<float> ()).ToArray ();
		// One frame is 0.0167 s, about a sixtieth, so 2.1 seconds gives 126 samples per read.
		for (int frame = 0; frame < seconds * 60; frame++) {
			Run ("wait 0.0167");
			for (int i = 0; i < reads.Length; i++)
				seen [i].Add (reads [i] ());
		}
		return seen;
	}

	[Fact]
	public void MusicOutlivesASceneLoadAndASecondOneGoes ()
	{
		// The BgSoundController on Music survives the load of level 2 and stays Instance, while
		// the one added to Music2 afterwards is removed.
		Run ("load 1\nadd Music BgSoundController\nload 2\nadd Music2 BgSoundController\nwait 0.1");
		Assert.Same (BgSoundController.Instance, GameObject.Find ("Music").GetComponent<BgSoundController> ());
		Assert.Null (GameObject.Find ("Music2").GetComponent<BgSoundController> ());
	}

	[Fact]
	public void EffectsWobbleBobPulseBlinkAndScroll ()
	{
		Run ("load 0\nat Arrow1 1 1\nat Arrow2 1 1\nadd Button ButtonEffect\nadd Arrow1 DownArrowEffect\nadd Arrow2 LeftArrowEffect\n" +
			"add Arrow3 ArrowEffect\nadd Star BlinkEffect\nat Bg 2 0\nadd Bg Done_BGScroller\n" +
			"set Bg Done_BGScroller scrollSpeed 2\nset Bg Done_BGScroller tileSizeZ 3");
		// Arrow1 and Arrow2 start at 1 and swing down to 0.8, and the Star's alpha takes only the
		// values 0 and 1.
		List<float>[] seen = Watch (2.1f, () => Turn ("Button"), () => At ("Arrow1").y, () => At ("Arrow2").x,
			() => GameObject.Find ("Arrow3").transform.localScale.x, () => GameObject.Find ("Star").GetComponent<tk2dSprite> ().color.a, () => At ("Bg").x);
		Assert.Equal (-5, seen [0].Min (), 0.01);
		Assert.Equal (5, seen [0].Max (), 0.01);
		Assert.Equal (0.8f, seen [1].Min (), 0.01);
		Assert.Equal (1, seen [1].Max (), 0.01);
		Assert.Equal (0.8f, seen [2].Min (), 0.01);
		Assert.Equal (0.98f, seen [3].Min (), 0.001);
		Assert.Equal (1, seen [3].Max (), 0.001);
		Assert.Equal (new[] { 0f, 1f }, seen [4].Distinct ().OrderBy (a => a));
		// The background starts at x 2 and, with tileSizeZ 3, scrolls down to 2 - 3 = -1; the
		// check that x rose on some frame catches the jump back.
		Assert.Equal (-1, seen [5].Min (), 0.05);
		Assert.Equal (2, seen [5].Max (), 0.05);
		Assert.Contains (Enumerable.Range (1, seen [5].Count - 1), i => seen [5] [i] > seen [5] [i - 1]);
	}

	[Fact]
	public void JoystickSteersWhileHeldAndStopsOnRelease ()
	{
		Run ("load 0\nadd Knob DragControl\nadd Knob2 Drag2Control\nadd Knob3 Drag3Control\nadd Knob4 Drag4Control\nwait 0.1\n" +
			"down Knob\ndrag 0 3\nwait 1");
		Near (0, 0.5f, At ("Knob"));
		Assert.Equal (1, At ("Hook").y, 0.05);
		Run ("up\nwait 1");
		Near (0, 0, At ("Knob"));
		Assert.Equal (1, At ("Hook").y, 0.05);

		Run ("down Knob2\ndrag 0 -3\nwait 1\nup");
		Assert.Equal (0, At ("Hook").y, 0.05);
		GameManager.Instance.HookStop = false;
		// Knob3 moves the hook only while HookStop is true, and Knob4 moves GroundTower instead of
		// the hook.
		Run ("down Knob3\ndrag 0 -3\nwait 1\nup");
		Assert.Equal (0, At ("Hook").y, 0.05);
		GameManager.Instance.HookStop = true;
		Run ("down Knob3\ndrag 0 -3\nwait 1\nup");
		Assert.Equal (-1, At ("Hook").y, 0.05);
		Run ("down Knob4\ndrag 0 3\nwait 1\nup");
		Assert.Equal (1, At ("GroundTower").y, 0.05);
		Assert.Equal (-1, At ("Hook").y, 0.05);
	}

	[Fact]
	public void FadeStopsWhenTheWaterLeavesAndOnlyTheFireRemoverPutsOut ()
	{
		// Clears the flags that another test may have left true, so the asserts see only this
		// test's result.
		GameManager.Instance.Fire1 = GameManager.Instance.Fire2 = false;
		Run ("load 0\nadd FireRemover CollisionScript\nset FireRemover BoxCollider2D isTrigger true\nadd FireMobile1 BoxCollider2D\ntag FireMobile1 Fire\n" +
			"at Sprayer 5 0\nadd Sprayer CollisionScript\nset Sprayer BoxCollider2D isTrigger true\nat FireMobile2 5 0\nadd FireMobile2 BoxCollider2D\nwait 1");
		Func<string, float> fire = name => GameObject.Find (name).GetComponent<ParticleSystem> ().startColor.a;
		// Moving the fire off the remover partway through the fade freezes its alpha between 0.5
		// and 0.99.
		Run ("at FireMobile1 0 3\nwait 0.1");
		float left = fire ("FireMobile1");
		Assert.InRange (left, 0.5f, 0.99f);
		Run ("wait 1");
		Assert.Equal (left, fire ("FireMobile1"));
		Run ("at FireMobile1 0 0\nwait 2");
		Assert.True (fire ("FireMobile1") <= 0);
		Assert.True (Playing ("TaskP1"));
		Assert.True (GameManager.Instance.Fire1);
		// FireMobile2 sits on Sprayer, which has the same script and a trigger collider, yet stays
		// at full alpha.
		Assert.Equal (1, fire ("FireMobile2"));
		Assert.False (GameManager.Instance.Fire2);
	}

	[Fact]
	public void PressReachesOnlyAnEnabledButtonWithItsColliderOn ()
	{
		Run ("load 1\nat ok 0 0 Pop\nbutton ok - BtnsM\nwait 1.1");
		Assert.True (GameObject.Find ("Pop").activeSelf);
		Run ("set ok tk2dButton enabled false\ndown ok\nup\nset ok tk2dButton enabled true\nset ok BoxCollider enabled false\ndown ok\nup\nwait 0.1");
		Assert.True (GameObject.Find ("Pop").activeSelf);
		Run ("set ok BoxCollider enabled true\ndown ok\nup\nwait 0.1");
		Assert.False (GameObject.Find ("Pop").activeSelf);
	}

	[Fact]
	public void HelicopterKeepsFlyingWhenPressedAgainWithinTheTiltBack ()
	{
		// Pressing again 0.2 s after release keeps the same tilt, and the helicopter ends 1.2
		// right of its start.
		Run ("load 2\nat Halicopter -3.45 1.19\nbutton RigtBtn HalicopterFwd Stoper\nwait 4\ndown RigtBtn\nwait 0.5\nup\nwait 0.2\ndown RigtBtn\nwait 0.5");
		Assert.Equal (-2.25f, At ("Halicopter").x, 0.02);
		Assert.Equal (-6.93f, Turn ("Halicopter"), 0.01);
	}

	[Fact]
	public void HostSaysWhatItCannotReadAndGoesOn ()
	{
		// Unreadable lines are reported and skipped; blank lines and lines starting with # print
		// nothing.
		string said = Run ("load 0\n# a comment\n\nfly away\nwait soon\nadd Box NoSuchScript\nat Box 1 2\nshow Box");
		Assert.Contains ("cannot read: fly away", said);
		Assert.Contains ("cannot read: wait soon", said);
		Assert.Contains ("cannot read: add Box NoSuchScript", said);
		Assert.DoesNotContain ("comment", said);
		Assert.Contains ("Box: position (1, 2, 0)", said);
	}
}
