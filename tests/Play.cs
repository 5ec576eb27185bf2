/*
 * Feeds command scripts to Program.Run with Console output captured, and gives the tests short
 * reads of named objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs a play through the host, as a player types it, and reads the scene's objects afterwards.
/// </summary>
public static class Play
{
	public static string Run (string commands)
	{
		StringWriter output = new StringWriter ();
		// Console.Out is shared by the whole process, hence parallel tests are turned off for the
		// assembly; the finally block restores it even when a run throws.
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Program.Run (new StringReader (commands));
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static Vector3 At (string name)
	{
		return GameObject.Find (name).transform.position;
	}

	public static float Turn (string name)
	{
		return GameObject.Find (name).transform.localRotation.eulerAngles.z;
	}

	public static float Alpha (string name)
	{
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().color.a;
	}

	public static bool Live (string button)
	{
		// A button counts as live only when both the button and its collider are enabled.
		return GameObject.Find (button).GetComponent<tk2dButton> ().enabled && GameObject.Find (button).GetComponent<BoxCollider> ().enabled;
	}

	public static bool Playing (string name)
	{
		return GameObject.Find (name).GetComponent<ParticleSystem> ().isPlaying;
	}

	public static void Near (float x, float y, Vector3 actual)
	{
		// Only x and y are compared, each within 0.01; z is ignored.
		Assert.Equal (x, actual.x, 0.01);
		Assert.Equal (y, actual.y, 0.01);
	}
}
