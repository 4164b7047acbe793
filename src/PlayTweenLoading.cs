using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayTweenLoading : MonoBehaviour 
{
	public  Slider loadingBar;
	// Use this for initialization
	void Start () 
	{
		this.StartLoading ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void StartLoading()
	{
		StartCoroutine (Loading ());
	}

	IEnumerator Loading()
	{

		// The bar follows async.progress once per frame until the MainMenu scene finishes loading.
		AsyncOperation async = SceneManager.LoadSceneAsync("MainMenu");
		loadingBar.value=async.progress;
		// Wait for the level to be loaded.
		while (!async.isDone)
		{
			loadingBar.value=async.progress;
			yield return null;
		}
		Debug.Log ("Loading complete");
	}
}
