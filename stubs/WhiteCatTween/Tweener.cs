// Stand-in for WhiteCat Tween (a tween player): enabling the component plays its tween, which ends after its duration.
using UnityEngine;

namespace WhiteCat.Tween
{
	public class Tweener : MonoBehaviour
	{
		public float duration = 1f;
		private float elapsed;

		private void OnEnable()
		{
			elapsed = 0f;
			Debug.Log("[Tween] " + gameObject.name + " plays");
		}

		private void Update()
		{
			elapsed += Time.deltaTime;
			if (elapsed >= duration)
			{
				enabled = false;
			}
		}
	}
}
