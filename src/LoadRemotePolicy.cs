/*
 * Fetches two '|'-separated config texts over HTTP and hands their values to this component and to
 * the LoadXmlImage and LoadAdsInApp components on LoadAdsApp. Start sends the first request at
 * once and the second three seconds later. Each coroutine parses only when its WWW reports no
 * error. Fields are read by position, and each value is element 1 of splitting its field on '='.
 */
using UnityEngine;
using System.Collections;

public class LoadRemotePolicy : MonoBehaviour
{


    void Awake()
    {
        // Keeps the object across scene loads, so the loading scene can still read the parsed
        // loadTime, showTime and caseToUse from it.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
		RequestFromServer();

		// This repeats every 3 s, but its first run calls CancelInvoke, so the end request goes
		// out once.
		InvokeRepeating ("delayEndDownload", 3f, 3f);

    }


	void delayEndDownload(){
		CancelInvoke ();
		RequestFromServer2();
		Debug.Log ("DOWNLOAD END");
	}



	public enum ParentsControl
	{
		Off,
		On

	};

	public string LinkServer;
	public string LinkServerForEnd;

	public enum PolicyControl
	{
		Off,
		On

	};

    /// <summary>
    /// Holds the text of the last parsed response; both coroutines write it.
    /// </summary>
    string StringData;
	public ParentsControl BtPrivacyShow;
	public PolicyControl PolicyShow = PolicyControl.On;
	bool CountTime = false;

    public int loadTime = 5;
    public int showTime = 2;
    public int caseToUse = 2;

	public void RequestFromServer2()
	{
		WWW req = new WWW(LinkServerForEnd);
		StartCoroutine(WaitForRequestData2(req));
	}


	IEnumerator WaitForRequestData2(WWW www) { 

		yield return www;
		// check for errors
		if (www.error == null) {

			StringData = www.text;

			ParseDataServerEnd (StringData);
		}
	}


	void ParseDataServerEnd(string data){

		// Fields 2 and 3 go to LoadXmlImage, with field 3's value passed first; fields 0 and 1 go
		// to LoadAdsInApp.
		string[] splitData = data.Split ('|');
		//DATA 1
		string[] dataMLink = splitData[2].Split('=');

		//DATA 2
		string[] dataAds = splitData[3].Split('=');
		GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServerEnd(dataAds[1],dataMLink[1]);

		//DATA APP
		string[] dataApp = splitData[0].Split('=');
		//DATA APP 2
		string[] dataApp2 = splitData[1].Split('=');
		GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServerEnd(dataApp[1],dataApp2[1]);


	}


 

    public void RequestFromServer()
    {
        /*Get Data Config Server*/
        WWW reqPrivacyPolicyServer = new WWW(LinkServer);
        StartCoroutine(WaitForRequestData(reqPrivacyPolicyServer));
    }


    IEnumerator WaitForRequestData(WWW www)
    {

        yield return www;
        // check for errors
        if (www.error == null)
        {

            StringData = www.text;

            ParseDataServer(StringData);
        }
    }



    /// <summary>
    /// Needs at least nine fields: 0 and 1 flags, 2 case, 3 load time, 4 show time, 5 to 8 ad
    /// values. Too few fields or a non-integer number throws and stops parsing, so the flags keep
    /// their old values.
    /// </summary>
    void ParseDataServer(string data)
    {

        //Data defile
        string[] DataSplit = data.Split('|');

        //Data 1
        string[] dataParents = DataSplit[0].Split('=');
        string[] dataPolicy = DataSplit[1].Split('=');


        string valueOn = "on";

        //Data CaseToUse
        string[] CaseToUse = DataSplit[2].Split('=');

        //Data loadTime, showTime
        string[] dataLoadTime = DataSplit[3].Split('=');
        string[] dataShowTime = DataSplit[4].Split('=');

        //Ads Data
        string[] adsImg = DataSplit[7].Split('=');
        string[] adsLink = DataSplit[8].Split('=');

        caseToUse = int.Parse(CaseToUse[1]);
        loadTime = int.Parse(dataLoadTime[1]);
        showTime = int.Parse(dataShowTime[1]);



        GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().ParseDataServer(adsLink[1],adsImg[1]);

        //Data App
        string[] adsAppLink = DataSplit[5].Split('=');
        string[] adsAppImg = DataSplit[6].Split('=');

        GameObject.Find("LoadAdsApp").GetComponent<LoadAdsInApp>().ParseDataServer(adsAppLink[1],adsAppImg[1]);

        // Only the exact text "on" turns a flag on; "On" counts as off.
        if (dataParents[1].Equals(valueOn))
        {
			BtPrivacyShow = ParentsControl.On;
        }
        else
        {
			BtPrivacyShow = ParentsControl.Off;
        }



        if (dataPolicy[1].Equals(valueOn))
        {
			PolicyShow = PolicyControl.On;
        }
        else
        {
			PolicyShow = PolicyControl.Off;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
