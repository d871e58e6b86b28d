/*
 * A spinning collectible that, when the player touches its trigger, plays its sound, shows a
 * cleared effect, waits briefly, then adds one to the shared ring count and removes itself.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ring : MonoBehaviour
{
    public GameObject RingCleared;

    public Ring()
    {
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Runs as a coroutine, so the count only rises and the ring only disappears 0.8 seconds after
    /// contact.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            this.audio.Play();
            UnityEngine.Object.Instantiate(RingCleared, new Vector3(0.5f, 0.5f, 0f), this.transform.rotation);
            yield return new WaitForSeconds(0.8f);
            GameController.rings++;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }

    public virtual void FixedUpdate()
    {
        // Turns one degree about Y per physics step, which is 50 degrees a second at the default
        // 0.02-second fixed step.
        this.transform.Rotate(0f, 1f, 0f);
    }
}
