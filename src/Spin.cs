/*
 * Spins a prize wheel. The spin button spends one stored spin chance, then starts a coroutine that
 * eases the z rotation over ten seconds along an animation curve. The same curve drives the audio
 * pitch, and the prize colliders are enabled only while the wheel turns. When time is up, the
 * coroutine stops the sound, disables the colliders, clears the spinning flag and asks
 * SpinWheelController to award the prize. ApplyDelta is a separate helper that rotates at a
 * constant rate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DarkTonic.MasterAudio;


/// <summary>
/// Spin script to be attached to the spinner.
/// Rotates the wheel by the angle specified with the parameter. 
/// </summary>
[AddComponentMenu("NGUI/Examples/Spin")]
public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);
	public Text labelSpinWheelPrize;
	public AnimationCurve animationCurve;
	public List<CircleCollider2D> colliders = new List<CircleCollider2D>();

	public bool spinning = false;
	public bool ignoreTimeScale = false;
	

	Rigidbody mRb;
	Transform mTrans;
	AudioSource audioSource;
	
	public IEnumerator DoSpin(float time,float angle){
		audioSource.volume = DataManager.Instance.GameSoundValue;
		audioSource.PlayScheduled (AudioSettings.dspTime - 2.0);
		labelSpinWheelPrize.text = String.Empty;
		IsEnableCircleCollider(true);
		spinning       = true;
		float timer    = 0;
		float startAngle = transform.eulerAngles.z;
		while (timer < time){
			// The curve output is scaled by the total angle. For example, with an angle of 2500
			// and the curve at 0.5 halfway through, the wheel sits 1250 degrees past its start
			// angle.
			float   endAngle        = animationCurve.Evaluate(timer/ time) * angle;
			audioSource.pitch       = animationCurve.Evaluate(timer / time);
			
			transform.eulerAngles   = new Vector3(0, 0, endAngle + startAngle);
			timer += Time.deltaTime;
			yield return 0;
		}
		audioSource.Stop();
		IsEnableCircleCollider(false);
		spinning                = false;
		SpinWheelController.Instance.EarnPrize();
		
		StopCoroutine("DoSpin");
	}
	
	#region monobehaviour 
	void Start ()
	{
		IsEnableCircleCollider(false);
		spinning     = false;
		mTrans       = transform;
		mRb          = GetComponent<Rigidbody>();
		audioSource  = gameObject.GetComponent<AudioSource>();
	}

	public void OnSpin_Button_Click ()
	{
			// The spinning check stops a second coroutine from starting while one is running.
			if (DataManager.Instance.SpinWheelChance > 0 && !spinning) {
			
					DataManager.Instance.SpinWheelChance = DataManager.Instance.SpinWheelChance - 1;
					if (DataManager.Instance.SpinWheelChance <= 0)
							DataManager.Instance.SpinWheelChance = 0;
					SpinWheelController.Instance.UpdateSpin();
					StartCoroutine (DoSpin (10, UnityEngine.Random.Range (2000f, 3000f)));
			}

	
	}
	void Update(){}
		
	
	/// <summary>
	/// Applies a rotation step to keep the spin in motion.
	/// Requires a delta in radians-per-second that can be relative to Time or RealTime.
	/// </summary>
	public void ApplyDelta (float delta)
	{
		// Converts turns into degrees, so a rotationsPerSecond of 0.1 on y turns 36 degrees per
		// unit of delta.
		delta *= 360f;
		
		Quaternion rot = Quaternion.Euler(rotationsPerSecond * delta);
		
		if (mRb == null)
		{
			mTrans.rotation = mTrans.rotation * rot;
		}
		else
		{
			mRb.MoveRotation(mRb.rotation * rot);
		}
	}
	public void IsEnableCircleCollider(bool isEnable)
	{
		foreach(var collider in colliders)
			collider.enabled = isEnable;
	}
	#endregion
	#region member variable ::

	#endregion
}
