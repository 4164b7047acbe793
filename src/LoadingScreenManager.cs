using UnityEngine;

/// <summary>
/// Starts LoadingController's load of its level, or of the main menu when isGotoMainMenu is set.
/// </summary>
public class LoadingScreenManager : MonoBehaviour {

	public void loadsceneAsy()
	{
		LoadingController loadingController = GetComponent<LoadingController>();
		loadingController.StartCoroutine("DisplayLoadingScreen", loadingController.isGotoMainMenu ? "MainMenu" : loadingController.levelToLoad);
	}
}
