/*
 * On scene start, gathers the UI panels and rebuilds GameManager's states, then enters the
 * game-over or start state according to DataManager's flag. It then clears that flag, applies the
 * stored volumes and starts the main menu playlist.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// Scene state controller, responsible for switching to the start or game over state
/// </summary>
public class StateChanger : MonoBehaviour {
	
	#region member variables
	public GameManager.State   gameStartState;
	public GameManager.State   GameOverState;
	#endregion
	
	#region MonoBehaviour
	void Start() {
		GameManager.Instance.GetAllNguiPanels();
		if (DataManager.Instance.isGameOverState) {
				GameManager.Instance.ChangeState (GameOverState);
		} else {
				GameManager.Instance.ChangeState (gameStartState);
		}
		DataManager.Instance.isGameOverState = false;
		MasterAudio.PlaylistMasterVolume = DataManager.Instance.GameMusicValue;
		MasterAudio.MasterVolumeLevel    = DataManager.Instance.GameSoundValue;
		MasterAudio.StartPlaylist("MainMenu");

	}
	#endregion
}
