/*
 * Runs a one-time review flow after game over. A native dialog asks whether the player likes the
 * game. Yes leads to a review prompt that opens the store page and grants the mystery item through
 * the character selection screen; No leads to a feedback prompt and then a thanks box. Three
 * integer flags kept in PlayerPrefs record whether the flow has run and how it ended. Awake keeps
 * the first instance alive across scene loads as the singleton.
 */
using System;
using UnityEngine;


public class DialogManager : MonoBehaviour 
{
	private static bool instanceFound;
	public static DialogManager Instance { get; private set; }

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so all three flags read 0 on a fresh
	/// install.
	/// </summary>
	public int IsReviewPlaced
	{
		get{ return PlayerPrefs.GetInt ("IsReviewPlaced"); }
		set{ PlayerPrefs.SetInt ("IsReviewPlaced",value); }
	}

	public int ReviewProcessCanceled
	{
		get{ return PlayerPrefs.GetInt ("ReviewProcessCanceled"); }
		set{ PlayerPrefs.SetInt ("ReviewProcessCanceled",value); }
	}

	public int IsGameOverReview
	{
		get{ return PlayerPrefs.GetInt ("IsGameOverReview"); }
		set{ PlayerPrefs.SetInt ("IsGameOverReview",value); }
	}
	private CharacterSelectionController characterSelectionController;
	private string APP_URL="https://play.google.com/store/apps/details?id=com.example.prisontps";
	private string mysteryItemName="Gun";
	public DialogManager()
	{

	}
	void Awake()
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
	/// Displays the like game dialogs.
	/// </summary>
	public void DisplayLikeGameDialogs()
	{

		// Each button callback opens the next dialog, so the flow moves forward only as the player
		// taps.
		NativeDialogs.Instance.ShowMessageBox(string.Empty, " Do you like this game ?", new[] { "Yes", "No" }, true, (button) =>
		{
			if (button.Equals("Yes"))
            {
                // With mysteryItemName set to "Gun", the prompt ends with "unlock the mystery
                // Gun".
                ReviewApp("Please leave a reveiw to unlock the mystery " + mysteryItemName);
			}
            else if (button.Equals("No"))
			{
                NativeDialogs.Instance.ShowPromptMessageBox(string.Empty, "Please send us your suggestion. ", string.Empty, new[] { "Send" }, true, (prompt, sendButton) =>
				{
                    if (sendButton.Equals("Send"))
                    {
                        NativeDialogs.Instance.ShowMessageBox(string.Empty, "Thanks", new[] { "Close" }, true, (closeButton) =>
						{
                            if (closeButton.Equals("Close"))
							{
                                // These flags are set only when Close is tapped on the thanks box
                                // after feedback is sent.
                                this.IsReviewPlaced = 1;
                                this.ReviewProcessCanceled = 1;
							}
						});
					}
				});

			}
		});




	}

	// review the game 
	public void ReviewApp(string msg)
	{

        NativeDialogs.Instance.ShowMessageBox("Review", msg, new[] { "Yes", "NO" }, true, (button) =>
		{
            if (button.Equals("Yes"))
			{
                Application.OpenURL(APP_URL.Trim());
                this.IsReviewPlaced = 1; 

                // The item is granted only if the character selection screen exists in the loaded
                // scene; otherwise the review flag is still set but nothing is unlocked.
                GameObject characterSelectionObject = GameObject.Find("Character_Selection_Screen");
                if (characterSelectionObject != null)
                {
                    characterSelectionController = characterSelectionObject.GetComponent<CharacterSelectionController>();
                    if (characterSelectionController != null)
                    {
                        this.characterSelectionController.PurchaseSucess();
                    }
                }
			}
            else if (button.Equals("NO"))
			{

                // This callback does not check which button was pressed, so closing the box in any
                // way sets both flags.
                NativeDialogs.Instance.ShowMessageBox(string.Empty, "Thanks", new[] { "Close" }, true, (closeButton) =>
				{
                    this.IsReviewPlaced = 1;
                    this.ReviewProcessCanceled = 1;
				});


			}
		});



	}


	/// <summary>
	/// Shows the dialog box on game over.
	/// </summary>
	public void ShowDialogBoxOnGameOver()
	{

		// The flow runs only when the server-provided game data marks the game as live with 1.
		if(	WebManager.Instance.CurrentGameData.Islive==1 )
		{
			if(this.IsGameOverReview == 0 )
			{
				// The flag is set before any dialog appears, so the flow runs at most once until
				// PlayerPrefs are cleared, even if the player leaves it halfway; the other two
				// flags are reset for this run.
				this.IsGameOverReview = 1;
				this.IsReviewPlaced = 0;
				this.ReviewProcessCanceled = 0;
				this.DisplayLikeGameDialogs();
			}
		}


	}
}
