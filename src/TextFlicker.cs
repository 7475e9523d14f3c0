using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Puts a message on the Text beside it and blinks it a few times, ending with the message shown.
/// </summary>
public class TextFlicker : MonoBehaviour
{

	private const int BLINK_COUNT = 3;

	public void StartBlinking (string message)
	{
		StartCoroutine (Blink (GetComponent<Text> (), message));
	}

	private IEnumerator Blink (Text label, string message)
	{
		for (int i = 0; i < BLINK_COUNT; i++) {
			label.text = string.Empty;
			yield return new WaitForSeconds (0.2f);
			label.text = message;
			yield return new WaitForSeconds (0.2f);
		}
	}
}
