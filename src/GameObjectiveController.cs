using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Init and Exit follow the screen pattern of the other controllers.
/// </summary>
public class GameObjectiveController : MonoBehaviour {



	// Use this for initialization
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




   
}
