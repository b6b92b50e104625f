/*
 * Only in Awake, optionally puts the renderer on the Particle sorting layer at order layer, and
 * optionally destroys the object after timeLife seconds.
 */
using UnityEngine;

public class SortingLayer : MonoBehaviour {
	public bool IsSortLayer;
	public bool IsDestroy;
	public int layer;
	public float timeLife;

	void Awake () {
		if (IsSortLayer) {
			renderer.sortingOrder = layer;
			renderer.sortingLayerName = "Particle";
		}

		if (IsDestroy) {
			Invoke ("Kill",timeLife);
		}
	}

	void Kill(){
		Destroy (gameObject);
	}



	void Start () {
	}
	
	void Update () {
	}
}
