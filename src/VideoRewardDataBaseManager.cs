/*
 * Keeps one persistent object that downloads the video reward list for GameID as XML and stores it
 * as a VideoRewards in videoRewardsInfo. Start keeps a single copy across scenes and sets an empty
 * VideoRewards so readers have an object before the download ends. It then runs LoadXML, which
 * passes the response text to DeserializeXML.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class VideoRewardDataBaseManager : MonoBehaviour {

    /// <summary>
    /// A static flag shared by every instance: the first Start sets it, and any later copy, such as
    /// one made by reloading the scene, destroys itself.
    /// </summary>
    private static bool instanceFound = false;
    private string XML_URL = "http://gamedata.example/GetVideoRewards.aspx?gameId=";
    public int GameID;

    public VideoRewards videoRewardsInfo;

    public static VideoRewardDataBaseManager Instance
    {
        get;
        private set;
    }

    // Use this for initialization
    void Start() {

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

    // Update is called once per frame
    void Update() {

    }

    void Init()
    {
        videoRewardsInfo = new VideoRewards();
    }

    public IEnumerator LoadXML()
    {

        
        // The request URL is the base address with GameID appended, so GameID 5 puts 5 right after
        // gameId=.
        WWW www = new WWW(XML_URL + GameID);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {

        }
        else
            DeserializeXML(www.text);

        StopCoroutine("LoadXML");

        Debug.Log(www.text);
    }

    public void DeserializeXML(string xmlData)
    {
        // Null or empty text leaves the current videoRewardsInfo untouched.
        if (!string.IsNullOrEmpty(xmlData))
        {

            XmlSerializer serializer = new XmlSerializer(typeof(VideoRewards));
            XmlReaderSettings settings = new XmlReaderSettings();
            // A null resolver stops the reader from fetching external resources that the XML
            // refers to.
            settings.XmlResolver = null;
            videoRewardsInfo = serializer.Deserialize(XmlReader.Create(new StringReader(xmlData), settings)) as VideoRewards;
            
        }
    }


}
