using System.Collections.Generic;
using UnityEngine;

namespace MelviVia.MissionSystem
{
	/// <summary>
	/// Completes the selected mission once every event it needs has been logged.
	/// </summary>
	public class MissionManager : MonoBehaviour
	{
		[System.Serializable]
		public class Mission
		{
			public string missionName;
			public List<string> events = new List<string>();
		}

		public static MissionManager instance;
		/// <summary>
		/// Indexed by DataManager.Instance.selectedMission.
		/// </summary>
		public List<Mission> missions = new List<Mission>();

		void Awake()
		{
			instance = this;
		}

		public void CheckForMissionComplete()
		{
			foreach (string eventName in missions[DataManager.Instance.selectedMission].events)
			{
				if (!EventManager.instance.loggedEvents.Contains(eventName))
				{
					return;
				}
			}
			DataManager.Instance.isMissionComplete = true;
			Application.LoadLevel("GameOver");
		}
	}
}
