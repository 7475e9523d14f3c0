using System.Xml.Serialization;

/// <summary>
/// The game's settings on the server, read by WebManager. The flags are 1 for on.
/// </summary>
[XmlRoot("GameData")]
public class GameData
{
	public int GameID { get; set; }
	public string Name { get; set; }
	public int Islive { get; set; }
	public int AlternativeAdsID { get; set; }
	public string AlterAdsName { get; set; }
	public string BannerID { get; set; }
	public string FullScreenID { get; set; }
	public int Chartboost { get; set; }
	public int AdmobFullScreen { get; set; }
	public int AdmobBanner { get; set; }
}
