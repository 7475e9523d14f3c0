/*
 * Keeps one persistent object that downloads game settings for GameID as XML, stores them in
 * CurrentGameData and chooses an ad setup from them. Awake keeps a single copy across scenes, sets
 * an empty GameData and starts LoadXML. A successful response goes to DeserializeXML, which logs
 * the fields and calls InitAdmob. Because this runs in Awake, the singleton and placeholder data
 * exist before the Start methods of objects in the same scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class WebManager : MonoBehaviour {

    private static bool instanceFound = false;
    private string XML_URL = "http://gamedata.example/GetGameData.aspx?gameId=";
    public int GameID;

    public static WebManager Instance
    {
        get;
        private set;
    }

    public GameData CurrentGameData { get; set; }

    private void Awake()
    {
        if (instanceFound)
        {
            Destroy(gameObject);
            return;
        }

        instanceFound = true;
        DontDestroyOnLoad(this);

        if (Instance == null)
        {
            Instance = this;
        }
        Init();
        StartCoroutine("LoadXML");
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
		
	}

    void Init()
    {
        CurrentGameData = new GameData();
    }

    public IEnumerator LoadXML()
    {
        WWW www = new WWW(XML_URL + GameID);
        yield return www;
        // On a network error, CurrentGameData stays the empty placeholder set by Init.
        if (!string.IsNullOrEmpty(www.error))
        {

        }
        else
            DeserializeXML(www.text);

    }

    public string basicAdmobBannerId;
    public string basicAdmobFullScreenId;

    public void DeserializeXML(string xmlData)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(GameData));
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.XmlResolver = null;
        // The parsed result replaces the placeholder. A malformed document makes Deserialize
        // throw, so the logging and InitAdmob below never run.
        CurrentGameData = serializer.Deserialize(XmlReader.Create(new StringReader(xmlData), settings)) as GameData;
        Debug.Log(" GAME ID : " + CurrentGameData.GameID + " GAME NAME " + CurrentGameData.Name + " IsLIVE  " + CurrentGameData.Islive + 
                    " Alternative ads ID "+CurrentGameData.AlternativeAdsID + "  Alternative Ads Name  " + CurrentGameData.AlterAdsName+
                    "    Bannner ID   "+CurrentGameData.BannerID + "     FUll screen ID    "+CurrentGameData.FullScreenID);
        InitAdmob(CurrentGameData);
    }

    public void InitAdmob(GameData gamedata)
    {
        // Basic ads are chosen if any one check matches: AlternativeAdsID is 0, or BannerID or
        // FullScreenID equals "No" exactly, case included. For example, ID 3 with BannerID "No"
        // still takes the basic path; only a nonzero ID with neither id set to "No" takes the
        // alternative path.
        if (gamedata.AlternativeAdsID == 0 || gamedata.BannerID.Equals("No") || gamedata.FullScreenID.Equals("No"))
        {
            Debug.Log("  Init basic Ads    ");
        }
        else
        {
            Debug.Log(" Init Alternative Ads ");
        }
    }
}
