// Stand-in for Tactical Shooter AI's ControllerScript (the AI's controller): keeps and prints the sounds the AI teams hear.
using UnityEngine;

namespace TacticalAI
{
	public class ControllerScript : MonoBehaviour
	{
		public static ControllerScript currentController;

		public Vector3 lastSoundPosition;
		public float lastSoundRadius;
		public int[] lastSoundTeams;

		private void Awake()
		{
			currentController = this;
		}

		public void CreateSound(Vector3 position, float radius, int[] teams)
		{
			lastSoundPosition = position;
			lastSoundRadius = radius;
			lastSoundTeams = teams;
			Debug.Log("[AI] sound at (" + position.x + ", " + position.y + ", " + position.z + ") radius " + radius + " heard by teams " + string.Join(", ", teams));
		}
	}
}
