/*
 * A Unity test component that opens native dialogs through NativeDialogs.Instance. Each public
 * dialog method shows a message box, login/password form or prompt. Its callback then shows a
 * second one-button message box with the values and the pressed button label that it received. The
 * two progress methods show a progress dialog and start a three-second countdown. Update runs that
 * countdown through the shared _progressVisible and _timeToShowProgress fields and hides the
 * dialog when it expires.
 */
namespace Assets.TestScene
{
	using System;
	using UnityEngine;
	using Random = System.Random;

	public class TestSceneNewUiScript : MonoBehaviour
	{
		#region Fields


		/// <summary>
		/// Seconds left before Update hides the progress dialog. Both progress methods set it to 3,
		/// and it drops by the frame time each frame.
		/// </summary>
		private float _timeToShowProgress;

		/// <summary>
		/// Gates Update. It is true only from a progress method call until the frame in which the
		/// countdown goes below zero.
		/// </summary>
		private bool _progressVisible = false;

		#endregion
		
		#region Methods

		void Start ()
		{
			// GameObject.Find returns null when no active object has this name, so the object must
			// be active in the scene when Start runs, or SetActive throws.
			var pb = GameObject.Find ("buttonProgressDialogMB");
			pb.SetActive (false);
		}

		void Update () {
			// Skips the countdown entirely while no progress dialog is up.
			if (!_progressVisible)
				return;

			_timeToShowProgress -= Time.deltaTime;
			// Strictly below zero, so at 60 fps (about 0.0167 s per frame) the dialog closes after
			// roughly 180 frames.
			if (_timeToShowProgress < 0.0f) {
				NativeDialogs.Instance.HideProgressDialog ();
				// Clearing the flag means HideProgressDialog is called once per show.
				_progressVisible = false;
			}
		}


		private static Action<string> _onConfirm;
		
		private static Action<string, string, string> _onUsernamePasswordLogin;

		private static Action<string, string, string> _onUsernamePasswordLoginFilled;

		private static Action<string, string> _onPrompt;

		private static Action<string, string> _onPromptFilled;

		private static Action<string, string> _onSecurePrompt;

		private static Action<string, string> _onSecurePromptFilled;

		private static Action<string> _onSimpleGlobalError;

		private static Action<string> _onDetailedGlobalError;

		private static Action<string> _onSimpleFieldsError;

		private static Action<string> _onFieldsErrorList;

		private static Action<string> _onFieldsErrorArray;

		private static Action<string> _onSimpleGlobalErrors;

		private static Action<string> _onSimpleFieldsErrors;

		public void OnMessageBox()
		{
			// The callback receives the label of the pressed button and echoes it in an alert
			// whose own callback does nothing.
			NativeDialogs.Instance.ShowMessageBox("Dialog title", "Localized string ¿, á, é, í, ó, ú ñ", new string[] { "Button1", "Button2" }, false,
			                             delegate(string button)
			                             {
				var errorMessage = "Pressed button is " + button;
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Alert dialog", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnLoginPassword()
		{
			// The callback gets the login, password and button label, and formats them on three
			// lines.
			NativeDialogs.Instance.ShowLoginPasswordMessageBox("Authorization", string.Empty, new[] { "Ok", "Cancel" }, false, delegate(string login, string password, string button)
			{
				var errorMessage = string.Format("Login:{0}\nPassword:{1}\nButton pressed:{2}", login, password, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Login/password", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnLoginPasswordFilled()
		{
			// Uses an overload that passes two extra strings, "test login" and "test password",
			// before the button array.
			NativeDialogs.Instance.ShowLoginPasswordMessageBox("Authorization", string.Empty, "test login", "test password", new[] { "Ok", "Cancel" }, false, delegate(string login, string password, string button)
			                                           {
				var errorMessage = string.Format("Login:{0}\nPassword:{1}\nButton pressed:{2}", login, password, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Login/password", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnPrompt()
		{
			// The callback gets the entered value and the button label.
			NativeDialogs.Instance.ShowPromptMessageBox("Prompt", string.Empty, new[] { "Ok", "Cancel" }, false, delegate(string prompt, string button)
			{
				var errorMessage = string.Format("Value:{0}\nButton pressed:{1}", prompt, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Prompt", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnPromptFilled()
		{
			// Same as OnPrompt, but with one extra string, "test prompt", before the buttons.
			NativeDialogs.Instance.ShowPromptMessageBox("Prompt", string.Empty, "test prompt", new[] { "Ok", "Cancel" }, false, delegate(string prompt, string button)
			{
				var errorMessage = string.Format("Value:{0}\nButton pressed:{1}", prompt, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Prompt", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnSecurePrompt()
		{
			NativeDialogs.Instance.ShowSecurePromptMessageBox("Secure prompt", string.Empty, new[] { "Ok", "Cancel" }, false, delegate(string prompt, string button)
			{
				var errorMessage = string.Format("Value:{0}\nButton pressed:{1}", prompt, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Secure prompt", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnSecurePropmpFilled()
		{
			// Same as OnSecurePrompt, but with one extra string passed before the buttons.
			NativeDialogs.Instance.ShowSecurePromptMessageBox("Secure prompt", string.Empty, "test secure prompt", new[] { "Ok", "Cancel" }, false, delegate(string prompt, string button)
			{
				var errorMessage = string.Format("Value:{0}\nButton pressed:{1}", prompt, button);
				// show alert after showing of message box
				NativeDialogs.Instance.ShowMessageBox("Secure prompt", errorMessage, new string[] { "Ok" }, false, delegate(string empty) { });
			});
		}

		public void OnProgressDialog()
		{
			NativeDialogs.Instance.ShowProgressDialog("Progress title", "Progress message", false, false);
			// Calling this again while the dialog is visible restarts the three-second countdown
			// rather than adding to it.
			_timeToShowProgress = 3.0f;
			_progressVisible = true;
		}

		public void OnProgressMb()
		{
			// Differs from OnProgressDialog only in its last argument and shares the same
			// countdown.
			NativeDialogs.Instance.ShowProgressDialog("Progress title", "Progress message", false, true);
			_timeToShowProgress = 3.0f;
			_progressVisible = true;
		}
		#endregion
	}
}
