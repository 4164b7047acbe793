using UnityEngine;

/// <summary>
/// Placed on one wheel segment; the prize field identifies that segment.
/// </summary>
public class PrizeNumber : MonoBehaviour {

	public Prize prize;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GetPrizeNumber()
	{
		SpinWheelController.Instance.CheckForPrize (prize);
		Debug.Log((int)prize);

	}

	/// <summary>
	/// Each contact by an object tagged Pointer reports this segment's prize.
	/// </summary>
	public void OnTriggerEnter2D (Collider2D collision)
	{
		if(collision.gameObject.tag.Equals("Pointer"))
		{
			GetPrizeNumber();
		}
	}
}
