using UnityEngine;

/// <summary>
/// Finishes the screen: runs the next animation and shows the finish effect.
/// </summary>
public class FinishScreen : MonoBehaviour {

    public Animator aniNext;
    public GameObject effFinishScreen;

	void Start()
	{

	}
	
	void Update () {

	}

    public void Finish()
    {
        // aniNext is enabled here to start the next animation. BGScreen must exist, because the
        // Find is not null-checked.
        aniNext.enabled = true;
        effFinishScreen.SetActive(true);
        GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishScreen();
    }
}
