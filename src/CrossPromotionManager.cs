/*
 * Fetches one cross-promotion ad description for the configured game from a web endpoint and
 * downloads its images into the texture properties, where other code can read them. Start keeps
 * the first instance as a scene-persistent singleton, creates an empty info object and a
 * placeholder landscape texture, then runs LoadXML as a coroutine. LoadXML appends GameID to the
 * query string and deserializes the reply into crossPromotionInfo when the request has no error;
 * only then does it start the landscape image download. The three path getters put the server host
 * in front of the relative image paths, and each Show coroutine loads one of those images into its
 * matching texture.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

public class CrossPromotionManager : MonoBehaviour 
{

	/// <summary>
	/// Appended as-is to XML_URL, so a GameID of 7 requests the query ending in "gameId=7".
	/// </summary>
	public int GameID;
	/// <summary>
	/// Static, so it survives scene loads; the first instance sets it, and any later copy destroys
	/// itself in Start.
	/// </summary>
	private static bool instanceFound;
	public CrossPromotionInfo crossPromotionInfo;

	private string XML_URL = "http://promo.example/GetCrossPromoAdsForGame.aspx?gameId=";
	public static CrossPromotionManager Instance { get; private set; }
	
	
	public Texture2D FullScreenProtraitTexture
	{
		get;
		set;
	
	}

	public Texture2D FullScreenLandscapeTexture
	{
		get;
		set;
		
	}

	public Texture2D SmallPromoTexture
	{
		get;
		set;
	}
	void Start () 
	{
		if (instanceFound) 
		{
			Destroy(gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (this);
		if (Instance == null) 
		{
			Instance = this;	
		}

		// intialize crosspromotition object
		Init();
		// first load the promotion info from xml
		StartCoroutine ("LoadXML");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init()
	{
		crossPromotionInfo = new CrossPromotionInfo ();
		// LoadImageIntoTexture resizes the texture to the downloaded image, so the 10x10 size is
		// only a placeholder.
		FullScreenLandscapeTexture = new Texture2D(10, 10, TextureFormat.ARGB32, false);
	}
	
	/// <summary>
	/// Loads the XM.
	/// </summary>
	/// <returns>The XM.</returns>
	public IEnumerator  LoadXML() 
	{
		WWW www = new WWW(XML_URL + GameID);
		yield return www;
		
		// On a failed request nothing is parsed, and crossPromotionInfo keeps the empty object
		// made in Init.
		if (string.IsNullOrEmpty(www.error)) 
		{
			DeserializeXML(www.text);
		}
		StopCoroutine ("LoadXML");
		Debug.Log (www.text);



		// The landscape download starts only after a successful XML request, so its path comes
		// from the server data.
		if (string.IsNullOrEmpty(www.error)) 
		{
			StartCoroutine("ShowLandscapeCrossPromo");
		}
	}
	
	/// <summary>
	/// Deserializes the XML.
	/// </summary>
	/// <param name="xmlData">Xml data.</param>
	public void DeserializeXML(string xmlData)
	{
		if (!string.IsNullOrEmpty(xmlData))
		{
			XmlSerializer serializer = new XmlSerializer(typeof(CrossPromotionInfo));
			XmlReaderSettings settings = new XmlReaderSettings();
			// With no resolver, the reader does not fetch external resources, such as DTDs, that
			// the XML refers to.
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(new StringReader(xmlData), settings))
			{
				crossPromotionInfo = serializer.Deserialize(reader) as CrossPromotionInfo;
			}
			// for debugging porpose
			Debug.Log(crossPromotionInfo.ID + " " + crossPromotionInfo.AdName + "   " + crossPromotionInfo.ProtraitImagePath + "  " + crossPromotionInfo.SmallImagePath + "   " + crossPromotionInfo.URL);
		}
		

		
	}

	public string GetProtriatImagePath()
	{
		// A null info object gives an empty string rather than a bare host prefix.
		if(crossPromotionInfo!=null)
		{
			return "http://promo.example/" + crossPromotionInfo.ProtraitImagePath;
		}
		return string.Empty;
	}
	
	public  string GetLandScapeImagePath()
	{
		if(crossPromotionInfo!=null)
		{
			return "http://promo.example/" + crossPromotionInfo.LandscapeImagePath;
		}
		return string.Empty;
	}
	
	public  string GetSmallPromoImagePath()
	{
		if(crossPromotionInfo!=null)
		{
			return "http://promo.example/" + crossPromotionInfo.SmallImagePath;
		}
		return string.Empty;
	}

	/// <summary>
	/// Showes the FULLSCREEN cross promo.
	/// </summary>
	/// <returns>The FULLSCREEN cross promo.</returns>
	private IEnumerator  ShowProtriatCrossPromo() 
	{
		WWW www = new WWW( GetProtriatImagePath());
		// The yield suspends until the download finishes, and then the image is copied into the
		// texture; isDone is true at that point, so the body runs once.
		while (!www.isDone) 
		{
			yield return www;
			www.LoadImageIntoTexture(FullScreenProtraitTexture);
		}
		StopCoroutine ("ShowProtriatCrossPromo");
	}

	/// <summary>
	/// Showes the landscape cross promo.
	/// </summary>
	/// <returns>The landscape cross promo.</returns>
	private IEnumerator  ShowLandscapeCrossPromo() 
	{
		WWW www = new WWW( GetLandScapeImagePath());
		while (!www.isDone) 
		{
			yield return www;
			www.LoadImageIntoTexture(FullScreenLandscapeTexture);
		}
		StopCoroutine ("ShowLandscapeCrossPromo");
	}
	
	/// <summary>
	/// Showes the small cross promo.
	/// </summary>
	/// <returns>The small cross promo.</returns>
	private IEnumerator  ShowSmallCrossPromo() 
	{
		WWW www = new WWW( GetSmallPromoImagePath());
		while (!www.isDone) 
		{
			yield return www;
			www.LoadImageIntoTexture(SmallPromoTexture);
		}
		StopCoroutine ("ShowFullScreenCrossPromo");
	}
	

	
	
}
