using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the door keys the player carries and the name of the event the doors listen to.
/// </summary>
public class DoorKeyController : MonoBehaviour {

	public static DoorKeyController instance;
	public string doorEvent;
	public List<string> doorKeys = new List<string>();

	void Awake () {
		instance = this;
	}

	public bool isKeyAvaible(string keyName)
	{
		return doorKeys.Contains(keyName);
	}

	public void RemoveDoorKey(string keyName)
	{
		doorKeys.Remove(keyName);
	}
}
