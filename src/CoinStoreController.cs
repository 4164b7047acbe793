/*
 * Only provides Init, Exit and seven pack-purchase button handlers, and every method body is
 * empty.
 */
using UnityEngine;

public class CoinStoreController : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init()
    {
	
    }

	public void Exit()
    {
		
	}

    public void OnBuyPack1ButtonClick()
    {
    }

    public void OnBuyPack2ButtonClick()
    {
    }

    public void OnBuyPack3ButtonClick()
    {
    }

    public void OnBuyPack4ButtonClick()
    {
    }

    public void OnBuyPack5ButtonClick()
    {
    }

    public void OnBuyPack6ButtonClick()
    {
    }

    public void OnBuyPack7ButtonClick()
    {
    }
	
	
}
