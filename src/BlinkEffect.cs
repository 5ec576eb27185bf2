/*
 * Makes the tk2d sprite blink forever: the coroutine hides it, waits a random 0 to 1 second, shows
 * it, waits again, then starts itself anew.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
	float time;

	void Start () {
		StartCoroutine(blinkEffect());
	}

	void Update () {
		
	}

	IEnumerator blinkEffect() {
		this.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.0f);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds(time);
		this.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds(time);
		StartCoroutine(blinkEffect());
	}
}
