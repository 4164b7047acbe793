using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


/// <summary>
///   Instance of this class is globally accessible via its static property and there can only be one instance at a 
/// time. It provides a simple flow control. Since it should survive scene loading we call DontDestroyOnLoad on it. 
/// We listen to instanceFound flag to see if another instance is already created since our GameManager instance 
/// will survive scene loading and will be present when we return to main after GamePlay. It inits and plugs in 
/// scene / state specific functionality.
/// </summary>
public class GameManager : MonoBehaviour {
	
	#region types
	/// <summary>
	/// Declaration order is the index into gameState. A new value grows the array through
	/// GetTotalGameState, but it also needs an entry in MakeGameStates.
	/// </summary>
	public  enum State{
			INITIAL,
			MAIN_MENU,
			GAME_PLAY,
			GAME_OVER,
			CHARACTER_SELECTION,
			HELP,
			SETTING,
			STORE,
			COIN_STORE,
			LOADING,
			BONUS,
			GAME_OBJECTIVE,
			LEVEL_SELECTION
		};
	#endregion
	
	#region member variables
	private State                            activeState;
	private State                            previousState;
	public    GameState[]                    gameState;
	public    Hashtable                      UIPanels;
	public    GameObject                     UiRoot; 
	private   static bool                    instanceFound;
	public    List<GameObject>               UIPanelList = new List<GameObject>();
	public    GameObject                     GamePlayControllerGO;
	public    GamePlayController             gamePlayController;
	public    CharacterSelectionController   characterSelectionController;

	//	Cross Promotion::
	public Sprite												crossPromoTexture;
	public Image 												crossPromoImage;
	public GameObject											panelCrossPromo;
	#endregion
	
	#region member methods

	//Display Cross Promo method:::
	public void DisplayCrossPromo(){
			// if Connection Is On and a landscape image is available
			if(VedioRewardManager.InternetStatus() && CrossPromotionManager.Instance.crossPromotionInfo.LandscapeImagePath != null){
				// Create Sprite From Texture
				crossPromoTexture = Sprite.Create(CrossPromotionManager.Instance.FullScreenLandscapeTexture , new Rect(0, 0, CrossPromotionManager.Instance.FullScreenLandscapeTexture.width, CrossPromotionManager.Instance.FullScreenLandscapeTexture.height), Vector2.zero);

				panelCrossPromo.SetActive(true);
				// Assigned the Cross promo Image::
				crossPromoImage.sprite = crossPromoTexture;
			}
	}
	
	#endregion
	
	#region Properties
	public int		GetTotalGameState{
		// Counts the enum names. Thirteen names give a gameState array of length 13.
		get{return System.Enum.GetNames (typeof(State)).Length;}
	}


		
	public GameObject NGUIRootPanel {
		get ;
		set ;} 
	
	public static GameManager Instance {
		get;
		private set;
	}
	
	public State GetCurrentActiveState { 
		get {
			return activeState;
		}
	}
	
	public bool IsGamePause
	{
		get;
		set;
	}
	
	#endregion
	
	#region Unity MonoBehaviour
	/// <summary>
	/// Awake this instance. check the ourInstance if not exits allocate from current else destroy 
	/// the gameObject.
	/// </summary>
	void Awake()
	{
		Init ();	
	}
	void Start(){
		DisplayCrossPromo ();
	}
	
	void Update()
	{
		// Needs gameState built by GetAllNguiPanels. Only the active state's entry is called each
		// frame.
		gameState[(int)activeState].Update();
	}
	
	void FixedUpdate()
	{
		gameState[(int)activeState].FixedUpdate();
	}
	#endregion
	
	#region member methods

	void Init()
	{
		// instanceFound is static, so a copy that comes with a reloaded scene destroys itself and
		// the first instance is kept.
		if (instanceFound) {
			Destroy (gameObject);
			return;
		}
				
		instanceFound = true;//To find only one instance of this class

		if (Instance == null) {
				Instance = this;
		}
				
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad (this);//To survive this class when Scene loaded
	}
	
	
	/// <summary>
	/// This function is using to list out all the NGUI panels if scene/scene we call this we will get all NGUI 
	/// panels in that scene.
	/// </summary>
	public void GetAllNguiPanels()
	{
		// Rebuilt for each scene, since panels from an earlier scene no longer exist.
		UIPanels       = new Hashtable();
		UIPanelList.Clear ();
		UIPanels.Clear ();
		GetAllComponents();
		
		// Resetting to INITIAL makes the next ChangeState skip Exit.
		activeState    = State.INITIAL;
		
		gameState      = new GameState[GetTotalGameState];
		
		MakeGameStates();
	}
		
	public void GetAllComponents() {
		UiRoot = GameObject.Find("UGUI Root");
		if(UiRoot != null){
			foreach (Transform child in UiRoot.transform) {  
				// Only direct children of "UGUI Root" tagged MenuSystem are collected, keyed by
				// trimmed name. Hashtable.Add throws on a duplicate name.
				if (child.gameObject.tag.Equals ("MenuSystem")) {
					
					UIPanels.Add(child.gameObject.name.Trim(),child.gameObject);
					UIPanelList.Add(child.gameObject);
					// Panels start hidden, and state Init decides which ones to show.
					child.gameObject.SetActive(false);
				}
			}
		}
	}
	
	//Make all game states
	private void MakeGameStates()
	{
		// INITIAL gets no entry and stays null.
		gameState[(int) State.MAIN_MENU]             = new MainMenu();
		gameState[(int) State.GAME_PLAY]             = new GamePlay();
		gameState[(int) State.GAME_OVER]             = new GameOver();
		gameState[(int) State.CHARACTER_SELECTION]   = new CharacterSelection();
		gameState[(int) State.HELP]                  = new Help();
		gameState[(int) State.SETTING]               = new Setting();
		gameState[(int) State.COIN_STORE]            = new CoinStore();
		gameState[(int) State.STORE]                 = new Store();
		gameState[(int) State.LOADING]               = new Loading();
		gameState[(int) State.BONUS]                 = new Bonus();
		gameState[(int) State.GAME_OBJECTIVE]        = new GameObjective();
		gameState[(int) State.LEVEL_SELECTION]       = new LevelSelection();

	}
	
	/// <summary>
	/// Changes the state.
	/// </summary>
	/// <param name="nextState">Next state.</param>
	public void ChangeState(State nextState)
	{
		//call exit method of current state
		if(activeState != State.INITIAL)
			gameState[(int)activeState].Exit();
		
		// The outgoing state is kept in previousState before the switch.
		previousState = activeState;
		
		activeState   = nextState;
		
		//call init of next state
		gameState[(int)activeState].Init();
	}
	
	public void PurchaseSucessFromGamePlay()
	{
	}
	#endregion
}
