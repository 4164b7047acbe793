using System.Collections.Generic;
using UnityEngine;

namespace MelviVia.MissionSystem
{
	/// <summary>
	/// Records the game events that missions wait for.
	/// </summary>
	public class EventManager : MonoBehaviour
	{
		public static EventManager instance;
		public List<string> loggedEvents = new List<string>();

		void Awake()
		{
			instance = this;
		}

		public void LogEvent(string eventName)
		{
			loggedEvents.Add(eventName);
			Debug.Log("Event logged: " + eventName);
		}
	}
}
