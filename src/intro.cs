using UnityEngine;

public class intro : MonoBehaviour
{
	private void Start()
	{
		AudioSource component = GetComponent<AudioSource>();
		// Music starts 1.5 seconds after the scene begins.
		component.PlayDelayed(1.5f);
	}

	private void Update()
	{
	}
}
