/*
 * Fades out five named fire particle systems while a collider called FireRemover overlaps them,
 * then marks each one done. The overlap runs OnTriggerStay2D as a coroutine that lowers the fire's
 * start alpha step by step. Once the alpha reaches zero, it plays that fire's task particles and
 * sounds, hides its arrow, stops its glow and smoke, and sets a per-fire flag here and on
 * GameManager.Instance. The P1 to P5 flags keep a finished fire from being handled again.
 * OnTriggerExit2D stops all running fades, so a fire left early keeps its partly faded alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    /// <summary>
    /// Neither Particle1 nor Particle2 is read or written by the shown code.
    /// </summary>
    public bool Particle1 = false;
    public bool Particle2 = false;
    /// <summary>
    /// Alpha removed per second of frame time; Start overwrites any Inspector value.
    /// </summary>
    public float counter;
    /// <summary>
    /// P1 to P5 turn true only after a fire's fade loop ends, and then block that fire's branch.
    /// </summary>
    public bool P1 = false;
    public bool P2 = false;
    public bool P3 = false;
    public bool P4 = false;
    public bool P5 = false;


    // Use this for initialization
    void Start()
    {
        // At 0.008 per second, a fire at alpha 1 needs about 125 seconds for one coroutine.
        counter = 0.008f;
    }


    /// <summary>
    /// Unity calls this on every physics step while the colliders overlap, and each call starts a
    /// new coroutine. Because P1 to P5 are set only after the loop, several coroutines can lower
    /// the same alpha at once, and each of them then runs the completion steps.
    /// </summary>
    IEnumerator OnTriggerStay2D(Collider2D other)
    {
        // Every other object carrying this script ignores overlaps.
        if (gameObject.name == "FireRemover")
        {


            if (other.name == "FireMobile1" && P1 == false)
            {

                // Fades alpha by counter, 0.008, per second of frame time, so a fire at alpha 1
                // takes about 125 seconds of overlap if only one coroutine runs.
                while (other.GetComponent<ParticleSystem>().startColor.a > 0)
                {
                    // Rebuilds the colour as white, so only the alpha is kept from the old value;
                    // the alpha is stored on the particle system between steps.
                    other.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, other.GetComponent<ParticleSystem>().startColor.a - counter * Time.deltaTime);
                    // Waits about one frame, which is why Time.deltaTime sets the step size.
                    yield return new WaitForSeconds(0.001f);
                }
                GameObject.Find("TaskP1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front1").GetComponent<AudioSource>().Play();
                GameObject.Find("Task1").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Glow1").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Smoke1").GetComponent<ParticleSystem>().Stop();
                P1 = true;
                GameManager.Instance.Fire1 = true;

            }
            if (other.name == "FireMobile2" && P2 == false)
            {

                while (other.GetComponent<ParticleSystem>().startColor.a > 0)
                {
                    other.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, other.GetComponent<ParticleSystem>().startColor.a - counter * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                // FireMobile2 and FireMobile3 play the same TaskP3 particles and Task5 sound.
                GameObject.Find("TaskP3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front2").GetComponent<AudioSource>().Play();
                GameObject.Find("Task5").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Glow2").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Smoke2").GetComponent<ParticleSystem>().Stop();
                P2 = true;
                GameManager.Instance.Fire2 = true;

               
            }
            if (other.name == "FireMobile3" && P3 == false)
            {

                while (other.GetComponent<ParticleSystem>().startColor.a > 0)
                {
                    other.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, other.GetComponent<ParticleSystem>().startColor.a - counter * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                GameObject.Find("TaskP3").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front3").GetComponent<AudioSource>().Play();
                GameObject.Find("Task5").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Glow3").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Smoke3").GetComponent<ParticleSystem>().Stop();
                P3 = true;
                GameManager.Instance.Fire3 = true;
            }
            if (other.name == "FireMobile4" && P4 == false)
            {

                while (other.GetComponent<ParticleSystem>().startColor.a > 0)
                {
                    other.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, other.GetComponent<ParticleSystem>().startColor.a - counter * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }
                GameObject.Find("TaskP1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front6").GetComponent<AudioSource>().Play();
                GameObject.Find("Task4").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Glow4").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Smoke4").GetComponent<ParticleSystem>().Stop();
                P4 = true;
                GameManager.Instance.Fire4 = true;
            }

            if (other.name == "FireMobile5" && P5 == false)
            {
                while (other.GetComponent<ParticleSystem>().startColor.a > 0)
                {
                    other.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1, other.GetComponent<ParticleSystem>().startColor.a - counter * Time.deltaTime);
                    yield return new WaitForSeconds(0.001f);
                }

                // Unlike the other branches, P5 is set before the effects run.
                P5 = true;
                GameObject.Find("TaskP12").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front7").GetComponent<AudioSource>().Play();
                GameObject.Find("Task8").GetComponent<AudioSource>().Play();
                GameObject.Find("Arrow5").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Glow5").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Smoke5").GetComponent<ParticleSystem>().Stop();
                GameManager.Instance.Fire5 = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (gameObject.name == "FireRemover")
        {
            // Any collider tagged Fire that leaves cancels every running fade on this component,
            // including fades of fires that are still inside.
            if (other.tag == "Fire")
            {
                StopAllCoroutines();
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
    }
}
