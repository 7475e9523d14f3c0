// Stand-in for the native dialogs plug-in: prints each dialog and keeps its callback until the
// host answers it with one of the dialog's button labels.
using System;
using UnityEngine;

public class NativeDialogs
{
	public static readonly NativeDialogs Instance = new NativeDialogs ();

	string[] openButtons;
	Action<string, string> openCallback;

	public void ShowMessageBox (string title, string message, string[] buttons, bool cancelable, Action<string> callback)
	{
		ShowPromptMessageBox (title, message, null, buttons, cancelable, (prompt, button) => callback (button));
	}

	public void ShowPromptMessageBox (string title, string message, string placeholder, string[] buttons, bool cancelable, Action<string, string> callback)
	{
		Debug.Log ("Dialog: " + (title + " " + message.Trim ()).Trim () + (placeholder == null ? "" : " [text field]") + " [" + string.Join ("] [", buttons) + "]");
		openButtons = buttons;
		openCallback = callback;
	}

	/// <summary>The host presses a button of the open dialog, with the text typed in its field.</summary>
	public void Press (string button, string prompt)
	{
		if (openCallback == null || Array.IndexOf (openButtons, button) < 0) {
			Debug.Log ("No dialog button " + button);
			return;
		}
		Action<string, string> callback = openCallback;
		openCallback = null;
		callback (prompt, button);
	}
}
