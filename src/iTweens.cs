using UnityEngine;

/// <summary>
/// The scenes' shorthand for iTween: each member finds the object by name and starts one tween on
/// it, passing on the caller's easing and completion message. Moves are local, so an object keeps
/// its place under its parent.
/// </summary>
public class iTweens {

	public void Moves (string name, float x, float y, float time, float delay, iTween.EaseType easeType, string oncomplete = "", GameObject oncompletetarget = null) {
		iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "islocal", true, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", oncompletetarget));
	}

	public void MovesSpeed (string name, float x, float y, float speed, float delay, iTween.EaseType easeType, string oncomplete = "", GameObject oncompletetarget = null) {
		iTween.MoveTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "islocal", true, "speed", speed, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", oncompletetarget));
	}

	public void Rotations (string name, float z, float time, float delay, iTween.EaseType easeType, string oncomplete, GameObject oncompletetarget) {
		iTween.RotateTo (GameObject.Find (name), iTween.Hash ("z", z, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", oncompletetarget));
	}

	public void Scales (string name, float x, float y, float time, float delay, iTween.EaseType easeType, string oncomplete, GameObject oncompletetarget) {
		iTween.ScaleTo (GameObject.Find (name), iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easeType", easeType, "oncomplete", oncomplete, "oncompletetarget", oncompletetarget));
	}

	public void LocalScale (string name, float x, float y) {
		Transform target = GameObject.Find (name).transform;
		target.localScale = new Vector3 (x, y, target.localScale.z);
	}
}
