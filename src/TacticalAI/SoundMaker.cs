/*
 * When the object starts, registers one sound at its position with the current controller for the
 * listed teams.
 */
using UnityEngine;

namespace TacticalAI{
	public class SoundMaker : MonoBehaviour {

		public int[] teamsThatShouldHear;


		public float radius = 40.0f;
		public int delayTime = 1;

		void Start () {
			ControllerScript.currentController.CreateSound (this.transform.position, radius, teamsThatShouldHear);
		}


	}

}
