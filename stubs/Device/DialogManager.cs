// Stand-in for the phone's native yes/no dialog (a native-dialog plugin). There is no phone here:
// the dialog is printed and its callback kept until the host (or a test) answers it with Answer.
using System;
using UnityEngine;

public class DialogManager
{
	private static DialogManager mInstance = new DialogManager();
	public static DialogManager Instance
	{
		get { return mInstance; }
	}

	private string mDecideLabel = "Yes";
	private string mCancelLabel = "No";
	private Action<bool> mCallback;

	public void SetLabel(string _decide, string _cancel, string _close)
	{
		mDecideLabel = _decide;
		mCancelLabel = _cancel;
	}

	// Opens the dialog; a dialog still open is replaced and its callback dropped.
	public void ShowSelectDialog(string _text, Action<bool> _callback)
	{
		mCallback = _callback;
		EngineHost.Print("[Dialog] " + _text.Replace("\r", "").Replace("\n", " ") + " [" + mDecideLabel + " / " + mCancelLabel + "]");
	}

	// Host-facing: the player's choice on the open dialog (true = the decide button). Closes the
	// dialog and calls its callback once; does nothing while no dialog is open.
	public void Answer(bool _yes)
	{
		if (mCallback == null)
		{
			return;
		}
		Action<bool> callback = mCallback;
		mCallback = null;
		EngineHost.Print("[Dialog] " + (_yes ? mDecideLabel : mCancelLabel));
		callback(_yes);
	}

	// Host-facing: closes any open dialog without an answer and restores the default labels (the
	// host's EngineHost.Reset cannot know this stand-in; the player and tests call it between runs).
	public static void Reset()
	{
		mInstance = new DialogManager();
	}
}
