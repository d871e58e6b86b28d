/*
 * When run, emits particles for timeDead seconds, then stops and destroys the object ten seconds
 * later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterDead : MonoBehaviour {
	public float timeDead;

	public virtual IEnumerator Main () {
		this.particleEmitter.emit = true;
		yield return new WaitForSeconds(timeDead);
		this.particleEmitter.emit = false;
		Destroy(this.gameObject, 10);
	}
}
