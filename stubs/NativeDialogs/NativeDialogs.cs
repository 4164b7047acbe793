// Stand-in for Native Dialogs (the device's own dialogs): prints the open dialog, and a host-side Press answers it as the user would.
using System;
using System.Linq;
using UnityEngine;

public class NativeDialogs
{
	public static readonly NativeDialogs Instance = new NativeDialogs();

	private static readonly string[] none = new string[0];

	private string title;
	private string message;
	private string[] buttons;
	private string[] fieldNames;
	private string[] fieldValues;
	private bool lastFieldSecure;
	private Action<string[], string> answer;

	/// <summary>
	/// The open dialog's title and message, or null when none is open.
	/// </summary>
	public string OpenDialog
	{
		get { return buttons == null ? null : string.Join(": ", new[] { title, message.Trim() }.Where(s => s.Length > 0)); }
	}

	public void ShowMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string> onClose)
	{
		Open(title, message, buttons, none, none, false, (fields, button) => onClose(button));
	}

	public void ShowLoginPasswordMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string, string, string> onClose)
	{
		ShowLoginPasswordMessageBox(title, message, string.Empty, string.Empty, buttons, cancelable, onClose);
	}

	public void ShowLoginPasswordMessageBox(string title, string message, string login, string password, string[] buttons, bool cancelable, Action<string, string, string> onClose)
	{
		Open(title, message, buttons, new[] { "login", "password" }, new[] { login, password }, true, (fields, button) => onClose(fields[0], fields[1], button));
	}

	public void ShowPromptMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string, string> onClose)
	{
		ShowPromptMessageBox(title, message, string.Empty, buttons, cancelable, onClose);
	}

	public void ShowPromptMessageBox(string title, string message, string prompt, string[] buttons, bool cancelable, Action<string, string> onClose)
	{
		Open(title, message, buttons, new[] { "value" }, new[] { prompt }, false, (fields, button) => onClose(fields[0], button));
	}

	public void ShowSecurePromptMessageBox(string title, string message, string[] buttons, bool cancelable, Action<string, string> onClose)
	{
		ShowSecurePromptMessageBox(title, message, string.Empty, buttons, cancelable, onClose);
	}

	public void ShowSecurePromptMessageBox(string title, string message, string prompt, string[] buttons, bool cancelable, Action<string, string> onClose)
	{
		Open(title, message, buttons, new[] { "value" }, new[] { prompt }, true, (fields, button) => onClose(fields[0], button));
	}

	public void ShowProgressDialog(string title, string message, bool cancelable, bool messageBoxStyle)
	{
		Open(title, message, none, none, none, false, null);
	}

	public void HideProgressDialog()
	{
		if (buttons != null && buttons.Length == 0)
		{
			buttons = null;
			Debug.Log("[Dialog] progress hidden");
		}
	}

	/// <summary>
	/// Host-side: the user presses a button of the open dialog, having typed the given fields
	/// (fields left out or null keep their pre-filled values).
	/// </summary>
	public bool Press(string button, params string[] fields)
	{
		if (buttons == null || Array.IndexOf(buttons, button) < 0)
		{
			Debug.Log("[Dialog] no button " + button + (buttons == null ? ": no dialog open" : " on " + OpenDialog));
			return false;
		}
		string[] values = (string[])fieldValues.Clone();
		for (int i = 0; i < fields.Length && i < values.Length; i++)
		{
			if (fields[i] != null)
			{
				values[i] = fields[i];
			}
		}
		buttons = null;
		Debug.Log("[Dialog] pressed " + button + Fields(values));
		answer(values, button);
		return true;
	}

	private void Open(string title, string message, string[] buttons, string[] fieldNames, string[] fieldValues, bool lastFieldSecure, Action<string[], string> answer)
	{
		this.title = title;
		this.message = message;
		this.buttons = buttons;
		this.fieldNames = fieldNames;
		this.fieldValues = fieldValues;
		this.lastFieldSecure = lastFieldSecure;
		this.answer = answer;
		string shown = buttons.Length == 0 ? " (in progress)" : " [" + string.Join("] [", buttons) + "]";
		Debug.Log("[Dialog] " + OpenDialog + Fields(fieldValues) + shown);
	}

	private string Fields(string[] values)
	{
		string text = string.Empty;
		for (int i = 0; i < values.Length; i++)
		{
			bool masked = lastFieldSecure && i == values.Length - 1;
			text += " | " + fieldNames[i] + ": " + (masked ? new string('*', values[i].Length) : values[i]);
		}
		return text;
	}
}
