// Stand-in for 2D Toolkit, an engine add-on that can't be had here: its button, sprite and sprite
// animator, with only the members that the game and the host call.
using System;
using UnityEngine;

/// <summary>
/// Sends TouchDown to its target object on a press and TouchUp on the release; an empty name sends
/// nothing.
/// </summary>
[RequireComponent (typeof (BoxCollider))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string TouchDown = "";
	public string TouchUp = "";

	void OnMouseDown ()
	{
		if (targetObject != null)
			targetObject.SendMessage (TouchDown);
	}

	void OnMouseUp ()
	{
		if (targetObject != null)
			targetObject.SendMessage (TouchUp);
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
}

public class tk2dSpriteAnimationClip
{
}

/// <summary>
/// Plays one clip, clipLength seconds long, and calls AnimationCompleted once when it ends.
/// </summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public float clipLength = 1;
	float played = -1;

	public void Play ()
	{
		played = 0;
	}

	public void Stop ()
	{
		played = -1;
	}

	void Update ()
	{
		if (played < 0)
			return;
		played += Time.deltaTime;
		if (played + 1e-5f >= clipLength) {
			played = -1;
			if (AnimationCompleted != null)
				AnimationCompleted (this, new tk2dSpriteAnimationClip ());
		}
	}
}
