/*
 * Each screen state is tied to one UI panel by name: subclasses only pass a panel name, and Init
 * and Exit look that panel up in GameManager.Instance.UIPanels on every call. The names match the
 * panels Scenes builds, such as Bonus_Screen, whose SpinWheelController answers Init and Exit.
 */
using UnityEngine;

/// <summary>
/// A state of GameManager. Init shows the state's panel from GameManager.UIPanels and runs Init of
/// the panel's controller; Exit runs the controller's Exit and hides the panel.
/// </summary>
public class GameState
{
	#region member variables
	private string panelName;
	#endregion

	#region member methods
	public GameState(string panelName)
	{
		this.panelName = panelName;
	}

	public virtual void Init()
	{
		// A value that is not a GameObject becomes null here, and SetActive then throws.
		GameObject panel = GameManager.Instance.UIPanels[panelName] as GameObject;
		panel.SetActive(true);
		// Activation comes first so the controller receives Init on an active panel; a panel with
		// no Init receiver makes SendMessage log an error.
		panel.SendMessage("Init");
	}

	public virtual void Exit()
	{
		GameObject panel = GameManager.Instance.UIPanels[panelName] as GameObject;
		// Exit is sent before the panel is hidden, the reverse of Init.
		panel.SendMessage("Exit");
		panel.SetActive(false);
	}

	/// <summary>
	/// Per-frame hooks that do nothing here; none of the subclasses below override them.
	/// </summary>
	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}
	#endregion
}

public class MainMenu : GameState { public MainMenu() : base("Main_Menu_Screen") {} }
public class GamePlay : GameState { public GamePlay() : base("Game_Play_Screen") {} }
public class GameOver : GameState { public GameOver() : base("Game_Over_Screen") {} }
public class CharacterSelection : GameState { public CharacterSelection() : base("Character_Selection_Screen") {} }
public class Help : GameState { public Help() : base("Help_Screen") {} }
public class Setting : GameState { public Setting() : base("Setting_Screen") {} }
public class CoinStore : GameState { public CoinStore() : base("Coin_Store_Screen") {} }
public class Store : GameState { public Store() : base("Store_Screen") {} }
public class Loading : GameState { public Loading() : base("Loading_Screen") {} }
public class Bonus : GameState { public Bonus() : base("Bonus_Screen") {} }
public class GameObjective : GameState { public GameObjective() : base("Game_Objective_Screen") {} }
public class LevelSelection : GameState { public LevelSelection() : base("Level_Selection_Screen") {} }
