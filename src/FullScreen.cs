using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// This script will control only on every scene, allow you flip the screen aspect, get back when buttom esc was press and disable\enable some GUI objects.
/// </summary>
public class FullScreen : MonoBehaviour {

    public GameObject DialogQuit;
    private GraphicRaycaster[] gr;
    public bool EnableBanner;

    // Use this for initialization
    void Start()
    {
        // Forces a 100:60 (5:3) camera aspect, whatever the screen shape.
        GameObject.Find("Main Camera").GetComponent<Camera>().aspect = 100.0f / 60.0f;
        gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];

        if (gr != null)
        {
            foreach (GraphicRaycaster grr in gr)
            {
                // UI raycasts can then be blocked by both 2D and 3D objects in front of them.
                grr.blockingObjects = GraphicRaycaster.BlockingObjects.All;
            }
        }
        if (EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        else
        {
            MyAdsManager.HideBanner();
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Handle the back key
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Close an open terms popup first
            if (GameObject.Find("TermOfUse2") != null)
                if (GameObject.Find("TermOfUse2").activeSelf)
                {
                    // One popup closes per key press, in this order: TermOfUse2, TermOfUse1,
                    // xmlTems. The quit dialog toggles only when none of them is open.
                    GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
                    return;
                }
            if (GameObject.Find("TermOfUse1") != null)
                if (GameObject.Find("TermOfUse1").activeSelf)
                {
                    GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
                    return;
                }
            if (GameObject.Find("xmlTems") != null)
                if (GameObject.Find("xmlTems").activeSelf)
                {
                    GameObject.Find("xmlTems").SetActive(false);
                    return;
                }
            // Toggle the quit dialog if there is one
            if (DialogQuit != null)
            {
                showQuitDialog();
            }
        }

	}
    public void showQuitDialog(){
        if (!DialogQuit.activeInHierarchy)
        {
            // Pausing freezes audio and sets timeScale to 0, which the gameplay scripts check to
            // ignore input. The banner is hidden only if this scene manages it.
            AudioListener.pause = true;
            Time.timeScale = 0;
            if (EnableBanner)
            {
                MyAdsManager.HideBanner();
            }
            DialogQuit.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            // Resumes at normal speed 1, whatever the value before the pause.
            Time.timeScale = 1;
            if (EnableBanner)
            {
                MyAdsManager.ShowBanner();
            }
            DialogQuit.SetActive(false);
        }
    }
}
