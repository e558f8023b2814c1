// Stand-in for the native share plug-in, which can't be had here: it prints the text it would share.
using System.Collections;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
	private bool inProgress;

	public bool shareInProgress() { return inProgress; }

	/// <summary>The share stays in progress through the next frame, the capture, then prints its text.</summary>
	public void ShareScreenshotWithText(string text)
	{
		inProgress = true;
		StartCoroutine(Share(text));
	}

	private IEnumerator Share(string text)
	{
		yield return null;
		yield return null;
		print("share: " + text);
		inProgress = false;
	}
}
