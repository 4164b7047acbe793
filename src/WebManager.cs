using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class WebManager : MonoBehaviour 
{

	public int GameID;
	private static bool instanceFound;

	private string XML_URL = "http://promo.example/GetGameDataForGame.aspx?gameId=";
	public static WebManager Instance { get; private set; }

	/// <summary>
	/// The game's settings; empty until LoadXML fills them, kept as they are when the fetch fails.
	/// </summary>
	public GameData CurrentGameData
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

		Init();
		// load the game data from xml
		StartCoroutine ("LoadXML");
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	private void Init()
	{
		CurrentGameData = new GameData ();
	}

	/// <summary>
	/// Loads the game data from the XML.
	/// </summary>
	IEnumerator LoadXML() 
	{
		WWW www = new WWW(XML_URL + GameID);
		yield return www;

		if (string.IsNullOrEmpty(www.error)) 
		{
			XmlSerializer serializer = new XmlSerializer(typeof(GameData));
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(new StringReader(www.text), settings))
			{
				CurrentGameData = serializer.Deserialize(reader) as GameData;
			}
		}
		else
		{
			Debug.Log(www.error);
		}
	}
}
