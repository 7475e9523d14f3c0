/*
 * Defines the XML shape of the reward list: a VideoRewards root holding a VideoRewardsList array
 * of VideoReward entries, each with an ID and a Name.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("VideoRewards")]
public class VideoRewards
{
	[XmlArray("VideoRewardsList"), XmlArrayItem(typeof(VideoReward))]
	public VideoReward[] VideoRewardList { get; set; }
	
}

[System.Serializable]
public class VideoReward
{
	public int ID { get; set; }
	public string Name { get; set; }
}
