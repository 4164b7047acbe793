/*
 * Keeps the settings screen's sliders and the stored audio levels in step. Start calls Init, which
 * copies DataManager's music and sound values into the two sliders, and the slider callbacks write
 * changes back to DataManager and MasterAudio. The back and help buttons hand off to
 * GameManager.ChangeState, and the restore button goes to InAppManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SettingController : MonoBehaviour {
			
	#region member variables
		
	public Slider                SoundSlider;
	public Slider                musicSlider;

	#endregion
	
	#region UnityMonoBehaviour Methods
	private void Start() {       
		Init();
	}
	
	private void Update() {
	}
	#endregion
		
	#region member methods

	//function for screen initialization.
	public void Init(){
		// If the change handlers below are wired to these sliders, setting a value here raises
		// them with the stored value.
		musicSlider.value = DataManager.Instance.GameMusicValue;
		SoundSlider.value = DataManager.Instance.GameSoundValue;
	}
	
	public void Exit(){
		
	}

	private void SetSoundMusicValue()
	{
		MasterAudio.MasterVolumeLevel    = DataManager.Instance.GameSoundValue;
		MasterAudio.PlaylistMasterVolume = DataManager.Instance.GameMusicValue;
	}

	public void OnRestoreButtonClick()
	{
		Debug.Log(" :: Restore :: ");
		InAppManager.Instance.RestoreTranscation();
	}
	
	//function call when back button is pressed.
	public void OnBackButtonClick()
	{
		GameManager.Instance.ChangeState(mainMenuButtonEvent);
	}
	
	//function call when music value change.
	public void OnMusicSliderChange(float  value)
	{
		if(DataManager.Instance != null)
		{
			Debug.Log("value ::::::::"+value);
			DataManager.Instance.GameMusicValue            = value;
			MasterAudio.PlaylistMasterVolume               = value;
		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
		}
	}
	
	//function call when sound value change.
	public void OnSoundSliderChange(float  value)
	{
		if(DataManager.Instance != null)
		{
			Debug.Log("value ::::::::"+value);
			DataManager.Instance.GameSoundValue      = value;
		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
		}
		
		// This runs even when DataManager is missing, unlike in the music handler, so the audible
		// volume still follows the slider.
		MasterAudio.MasterVolumeLevel                = value;
	}
	
	//funciton credit button click
	public void OnCreditButtonClick()
	{}
	
	//function call when help  button click.
	public void OnHelpButtonClick()
	{
		GameManager.Instance.ChangeState(GameManager.State.HELP);
	}
	
	//function call on help toggle click
	public void OnHelpToggleButtonClick(bool  isToggle)
	{
		if(DataManager.Instance != null)
		{
			// Stored as the bool's text form, "True" or "False", not as a bool.
			DataManager.Instance.isHelp = Convert.ToString(isToggle);
		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
		}
		Debug.Log("isToggle ::::::::"+DataManager.Instance.isHelp);
	}
	
	#endregion
	
	#region properties
		
	/// <summary>
	/// State entered by the back button; it is set outside this class.
	/// </summary>
	public GameManager.State mainMenuButtonEvent;
	
	#endregion

}
