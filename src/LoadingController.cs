/*
 * Drives a loading screen. Start hands loading to a LoadingScreenManager on the same GameObject.
 * DisplayLoadingScreen loads a scene asynchronously and shows its progress on a slider and a text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingController : MonoBehaviour {

    public Slider loadingBar;
    public string levelToLoad = string.Empty;
    public bool isGotoMainMenu;
    private AsyncOperation async;
    public Text progressText;


    private void Start() {
        gameObject.GetComponent<LoadingScreenManager>().loadsceneAsy();
    }

    IEnumerator DisplayLoadingScreen(string levelName) {
        async = SceneManager.LoadSceneAsync(levelName);
        // The progress loop runs while the scene loads, one frame a step.
        while (!async.isDone) {
            loadingBar.value = async.progress;
            // Shows the fraction as a number, so a progress of 0.5 shows "50".
            progressText.text = (loadingBar.value * 100).ToString();
            yield return null;
        }
    }

    public void Init() {
    }

    public void Exit() {

    }
}
