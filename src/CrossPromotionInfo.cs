/*
 * Plain data record for one cross-promotion ad, filled by XmlSerializer from the promotion
 * server's XML reply.
 */
using UnityEngine;

public class CrossPromotionInfo 
{
	public CrossPromotionInfo()
	{
	}

	public int ID
	{
		set;
		get;
	}
	public string AdName
	{
		get;
		set;
	}

	public string ProtraitImagePath
	{
		get;
		set;
	}

	public string LandscapeImagePath
	{
		get;
		set;
	}

	public string SmallImagePath
	{
		get;
		set;
	}

	public string URL
	{
		get;
		set;
	}
}
