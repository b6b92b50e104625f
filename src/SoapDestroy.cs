/*
 * Each frame that finds IsDestroy set shrinks the object by 0.01 and clears the flag; from scale
 * 1, about forty such frames reach 0.6 and destroy it.
 */
using UnityEngine;

public class SoapDestroy : MonoBehaviour {
	public bool IsDestroy;
	ParticleSystem par;

	void Start () {
	par = GetComponent<ParticleSystem> ();
	}
	
	void Update () {
		if (Time.timeScale == 0) {
			return;
		}

		if (IsDestroy) {
				IsDestroy = false;
			transform.localScale = new Vector3 (transform.localScale.x - 0.01f, transform.localScale.y - 0.01f, 1.0f);
			if (transform.localScale.x <= 0.6f) {
				KillParticles ();
			}
		}
	}

	void KillParticles(){
		Destroy (gameObject);
	}

}
