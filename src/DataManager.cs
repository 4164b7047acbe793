/*
 * Keeps one DataManager alive across scene loads and wraps PlayerPrefs keys for settings,
 * purchases, coins and mission progress, so other scripts read and write saved values through
 * DataManager.Instance. Awake runs Init, which either becomes the shared instance or destroys a
 * duplicate object. During play, GameStart resets the hunt counter, each CheckForGameOver call
 * counts one hunt, and from the eighth on a coroutine loads the GameOver scene after three
 * seconds. ItemPurchase reports a finished purchase to GameManager during gameplay, or to the
 * character selection component otherwise.
 */
using UnityEngine;
using System.Collections;

public class DataManager : MonoBehaviour 
{
	/// <summary>
	/// Set only by Init, and null until the first DataManager has woken.
	/// </summary>
	static DataManager _instance;
	public GameObject charaterSelection;
	private CharacterSelectionController characterSelectionController;
	public GameObject removeBtn;
	public  bool isSpinMenu;
	public int totalKill,score;
	public bool isPurchaseFromGamePlay;
	public bool isGameOverState;
	[HideInInspector]
	public bool isMissionComplete;

	/// <summary>
	/// Returns null if read before any DataManager's Awake has run.
	/// </summary>
	public static DataManager Instance
	{
		get
		{
			return _instance;
		}
	}

	public string HighScore
	{
		get
		{
			return PlayerPrefs.GetString("HighScore");
		}
		set
		{
			PlayerPrefs.SetString("HighScore", value);
		}
	}

	public int IsAdsPurchased
	{
		get
		{
			return PlayerPrefs.GetInt("IsAdsPurchased");
		}
		set
		{
			PlayerPrefs.SetInt("IsAdsPurchased", value);
		}
	}

	public int IsCharacterSkinPurchased1
	{
		get
		{
			return PlayerPrefs.GetInt("IsCharacterSkinPurchased1");
		}
		set
		{
			PlayerPrefs.SetInt("IsCharacterSkinPurchased1", value);
		}
	}

	public int IsCharacterSkinPurchased2
	{
		get
		{
			return PlayerPrefs.GetInt("IsCharacterSkinPurchased2");
		}
		set
		{
			PlayerPrefs.SetInt("IsCharacterSkinPurchased2", value);
		}
	}

    public string isHelp
    {
        get
        {
            return PlayerPrefs.GetString("isHelp");
        }
        set
        {
            PlayerPrefs.SetString("isHelp", value);
        }
    }

	public int IsSoundOn
	{
		get
		{
			return PlayerPrefs.GetInt("SoundOn");
		}
		set
		{
			PlayerPrefs.SetInt("SoundOn", value);
		}
	}

	public int IsMusicOn
	{
		get
		{
			return PlayerPrefs.GetInt("MusicOn");
		}
		set
		{
			PlayerPrefs.SetInt("MusicOn", value);
		}
	}

	/// <summary>
	/// Both volume values read as 0.5 until a value has been saved.
	/// </summary>
	public float GameMusicValue
	{
		get
		{
		    return PlayerPrefs.GetFloat("GameMusicVaue", 0.5f);
		}
		set
		{
			PlayerPrefs.SetFloat("GameMusicVaue", value);
		}
	}

	public float GameSoundValue
	{
		get
		{
            return PlayerPrefs.GetFloat("GameSoundValue", 0.5f);
		}
		set
		{
			PlayerPrefs.SetFloat("GameSoundValue", value);
		}
	}

	public string SelectedLevel
	{
		get
		{
			return PlayerPrefs.GetString("SelectedLevel");
		}
		set
		{
			PlayerPrefs.SetString("SelectedLevel", value);
		}
	}

	public int SelectedItem
	{
		get
		{
		    return PlayerPrefs.GetInt("SelectedItem", 0);
		}
		set
		{
			PlayerPrefs.SetInt("SelectedItem", value);
		}
	}

	/// <summary>
	/// Defaults to 1, so a fresh install gets one spin before anything is stored.
	/// </summary>
	public int SpinWheelChance
	{
		get
		{
		    return PlayerPrefs.GetInt("SpinWheelChance", 1);
        }
		set
		{
			PlayerPrefs.SetInt("SpinWheelChance", value);
		}
	}

    public int TotalCoin
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCoin", 998998998);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCoin", value);
        }
    }
	public int PlayingMission
	{
		get
		{
			return PlayerPrefs.GetInt("PlayingMission", 0);
		}
		set
		{
			PlayerPrefs.SetInt("PlayingMission", value);
		}
	}
	public int selectedMission
	{
		get
		{
			return PlayerPrefs.GetInt("selectedMission", 0);
		}
		set
		{
			PlayerPrefs.SetInt("selectedMission", value);
		}
	}

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// The first instance wins: a DataManager in a later loaded scene destroys its whole
	/// GameObject, so other components on that object go with it. DontDestroyOnLoad carries the
	/// kept instance through scene changes.
	/// </summary>
	void Init()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}

	public void RemoveAdsButton()
	{
		removeBtn.SetActive (false);
	}


	/// <summary>
	/// A missing key reads as 0, so an unsaved character or level counts as locked. SetCharacter
	/// and SetLevel store 1 under the same key.
	/// </summary>
	public bool GetCharacter(string val)
	{
		return PlayerPrefs.GetInt(val) != 0;
	}

	public void SetCharacter(string val)
	{
		PlayerPrefs.SetInt(val, 1);
	}

	public bool GetLevel(string val)
	{
		return PlayerPrefs.GetInt(val) != 0;
	}
	
	public void SetLevel(string val)
	{
		PlayerPrefs.SetInt(val, 1);
	}
	/// <summary>
	/// Call this at the start of each round, otherwise TotalHunt keeps the previous count and the
	/// game-over threshold is reached early.
	/// </summary>
	public void GameStart()
	{
		TotalHunt = 0;
		isMissionComplete = false;
	}

	public int TotalHunt;

	public void CheckForGameOver()
	{
		TotalHunt++;
		// After GameStart, the eighth call makes TotalHunt 8 and starts the countdown. Each later
		// call stops the running coroutine by name and starts it again, so the three-second wait
		// restarts instead of two waits running at once.
		if(TotalHunt >= 8)
		{
			StopCoroutine("GameOver");
			StartCoroutine("GameOver");
		}
	}

	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("GameOver");
		StopCoroutine(GameOver());
	}

	public void ItemPurchase(int purchaseItem)
	{
        Debug.Log("ItemPurchase  Mehtod started");

        // GameManager's current state decides which screen is told about the purchase.
        if (GameManager.Instance.GetCurrentActiveState == GameManager.State.GAME_PLAY)
        {
            GameManager.Instance.PurchaseSucessFromGamePlay();
            Debug.Log("Item   ------- > Purach From GamePlay");
        }
        else
        {
            // The component is looked up on every call, so charaterSelection must be assigned in
            // the inspector.
            characterSelectionController = charaterSelection.GetComponent<CharacterSelectionController>();
            characterSelectionController.PurchaseSucess();
            Debug.Log("Item   ------- > Purach From Character Selection");
        }
	}

	/// <summary>
	/// Saves the flag as 1 so it persists across sessions, then hides removeBtn, which must be
	/// assigned.
	/// </summary>
	public void RemoveAds()
	{
		DataManager.Instance.IsAdsPurchased = 1;
		RemoveAdsButton();
        Debug.Log("Ads   ------- > is Remove");
	}
}
