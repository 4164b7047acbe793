using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows a message on its Text and blinks it for a moment.
/// </summary>
public class TextFlicker : MonoBehaviour {

	public int blinkCount = 3;
	public float blinkTime = 0.2f;

	public void StartBlinking(string message)
	{
		GetComponent<Text>().text = message;
		StopCoroutine("Blink");
		StartCoroutine("Blink");
	}

	IEnumerator Blink()
	{
		Text text = GetComponent<Text>();
		for (int i = 0; i < blinkCount; i++)
		{
			text.enabled = false;
			yield return new WaitForSeconds(blinkTime);
			text.enabled = true;
			yield return new WaitForSeconds(blinkTime);
		}
	}
}
