/*
 * Takes a screenshot by rendering the camera into a RenderTexture and copying it into a Texture2D,
 * which is shown as a sprite inside the Khunghinh object; save later writes the same texture as a
 * PNG. Press must run before save, because the screenShot field carries the texture from one to
 * the other, and each press replaces it.
 */
using UnityEngine;
using System.IO;

public class Capture : MonoBehaviour
{
    //Khung hinh
    private int resWidth;
    private int resHeight;
    public Camera camera;

    public SpriteRenderer imgKhunghinh;
    public RenderTexture renderTexture;
    public GameObject Khunghinh;
    public GameObject eff;
    public Animator ani;
    public GameObject popupFinish;
    public GameObject GrBT;
    void Start()
    {
        // These sizes are stored, but the capture uses the RenderTexture's own width and height
        // instead.
        resWidth = Screen.width;
        resHeight = Screen.height;

    }
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (Time.timeScale == 0)
            return;
        Press();
    }

    void Press()
    {

        if (GrBT != null)
            GrBT.SetActive(false);
        if (GameObject.Find("BGScreen") != null)
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCap();

        // -1 sets every bit of the mask, so all layers are drawn into the shot.
        camera.cullingMask = -1;
        camera.targetTexture = renderTexture;
        // The last shot and its sprite are freed before the new ones are made.
        if (screenShot != null)
        {
            Destroy(imgKhunghinh.sprite);
            Destroy(screenShot);
        }
        screenShot = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);//cat khung hinh 
        camera.Render();
        // ReadPixels copies from the active RenderTexture, so it must be set after rendering and
        // before reading. Both targets are cleared afterwards so later rendering goes back to the
        // screen.
        RenderTexture.active = renderTexture;
        screenShot.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);//cat khung hinh
        screenShot.Apply();
        Sprite newsprite = Sprite.Create(screenShot, new Rect(0, 0, screenShot.width, screenShot.height), new Vector2(0.5f, 0.5f));
        imgKhunghinh.sprite = newsprite;
        camera.targetTexture = null;
        RenderTexture.active = null;

            Khunghinh.SetActive(true);
        
    }
    Texture2D screenShot;

    //Save 
    public void save()
    {
        print("svae");
        GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioCapSucess();

        if (eff != null)
        {
            Instantiate(eff);
        }
        if (ani != null)
            ani.enabled = true;
        // A finish popup takes priority; the button group hidden in Press is shown again only when
        // there is no popup.
        if (popupFinish != null)
        {
            popupFinish.SetActive(true);
        }
        else if (GrBT != null)
            GrBT.SetActive(true);
        Khunghinh.SetActive(false);
        byte[] bytes = screenShot.EncodeToPNG();
        // The name includes the 24-hour time to the second, plus month, day and year, so saves in
        // different seconds do not overwrite each other.
        string filename = "/mnt/sdcard/" + "PrincessWeddingCeremony_" + System.DateTime.Now.ToString("HHmmssMMddyyyy") + ".png";
        File.WriteAllBytes(filename, bytes);
    }
}
