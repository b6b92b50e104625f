/*
 * Plays this object's AudioSource 1.5 seconds after the scene starts.
 */
using UnityEngine;

public class intro : MonoBehaviour
{
	private void Start()
	{
		GetComponent<AudioSource>().PlayDelayed(1.5f);
	}

	private void Update()
	{
	}
}
