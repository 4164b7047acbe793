/*
 * Stores an integer for a button object, defaulting to 1.
 */
using UnityEngine;

public class ButtonScriptNumber : MonoBehaviour {
	public int ButtonNumber = 1;

}
