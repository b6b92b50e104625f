using UnityEngine;

/// <summary>
/// This script will help you swap girlwears/cup faces/clothes/... at change hero scene.
/// </summary>
public class ItemManager : MonoBehaviour {

    public Sprite[] imgs;
    private SpriteRenderer render;
    public GameObject eff;
    public ItemManager ChildOJ;
    public GameObject menu1;
    public GameObject menu2;
    public bool isEnd;
    private TestConnect Connect;

    void Awake()
    {
        //get index saved from file
        if (PlayerPrefs.GetInt(gameObject.name) != 0)
        {
            index = PlayerPrefs.GetInt(gameObject.name);
            render = GetComponent<SpriteRenderer>();
            // The saved index must lie within imgs. A null slot leaves the object as it was placed
            // in the scene.
            if (imgs[PlayerPrefs.GetInt(gameObject.name)] != null)
            {
                render.sprite = imgs[PlayerPrefs.GetInt(gameObject.name)];
                gameObject.SetActive(true);
            }
        }
    }

    void Start()
    {

    }
    void Update()
    {

    }

    public int index;
    /// <summary>
    /// Changes the item.
    /// notice the name of object by the name of file saved.
    /// </summary>
    public void ChangeItem(int indexTmp)
    {
        // Children change first with the same index, so every ChildOJ needs at least as many imgs
        // entries.
        if (ChildOJ != null)
        {
            ChildOJ.ChangeItem(indexTmp);
        }
        index = indexTmp;
        gameObject.SetActive(true);
        render = GetComponent<SpriteRenderer>();
        if (imgs[indexTmp] != null)
        {
            render.sprite = imgs[indexTmp];
        }
        else
        {
            // A null slot means no item: the object is hidden, yet its index is still saved.
            gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt(gameObject.name, indexTmp);
        //eff is last effect when done change item
        if (eff != null)
        {
            Instantiate(eff, transform.position, Quaternion.identity);
        }
        if (GameObject.Find("BGScreen") != null)
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
    }

    bool showEndOnce=true;

    /// <summary>
    /// Auto change the item.
    /// </summary>
    public void AutoChange()
    {
        // Runs once per instance. It needs an active LoadAdsApp with TestConnect, and the menus
        // appear only when Connected.
        if(isEnd&&showEndOnce){
            //show QC
            showEndOnce=false;
            Connect=GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            if(Connect.Connected){
                MyAdsManager.HideBanner();
                // Clearing EnableBanner stops the quit dialog from showing the banner again.
                GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner=false;           
                menu1.SetActive(true);
                menu2.SetActive(true);
            }
        }
        if (ChildOJ != null)
        {
            ChildOJ.AutoChange();
        }
        // Cycles through imgs. With 4 entries, index goes 1, 2, 3, 0.
        if (index < imgs.Length - 1)
        {
            index++;
        }
        else
        {
            index = 0;
        }
        gameObject.SetActive(true);
        render = GetComponent<SpriteRenderer>();
        if (imgs[index] != null)
        {
            render.sprite = imgs[index];
        }
        else
        {
            gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt(gameObject.name, index);

        if (eff != null)
        Instantiate(eff, transform.position, Quaternion.identity);
        if (GameObject.Find("BGScreen") != null)
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
    }

    public Sprite GetSprite()
    {
        // index starts at the saved item, then follows ChangeItem and AutoChange.
        return imgs[index];
    }
}
