/// <summary>
/// Plain settings record for one game, read through WebManager.Instance.CurrentGameData; its
/// integer fields act as 1/0 switches for the review prompt and for each ad type.
/// </summary>
public class GameData 
{
	public GameData()
	{
	}

	public int GameID
	{
		get;
		set;
	}

	public int Islive
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public int Chartboost
	{
		get;
		set;
	}

	public int Leadbolt
	{
		get;
		set;
	}

	public int AdmobBanner
	{
		get;
		set;
	}

	public int AdmobFullScreen
	{
		get;
		set;
	}

	public int AlternativeAdsID
	{
		get;
		set;
	}

	public string AlterAdsName
	{
		get;
		set;
	}

	public string BannerID
	{
		get;
		set;
	}

	public string FullScreenID
	{
		get;
		set;
	}
}
