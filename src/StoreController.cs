using UnityEngine;

/// <summary>
/// Store controller.
/// </summary>
public class StoreController : MonoBehaviour {
	
	#region member variables
	#endregion
	
	#region UnityMonoBehaviour Methods
	private void Start() {	
	}
	
	private void Update() {
	}
	#endregion
	
	#region member methods
	
	//function for screen initialization.
	public void Init(){
	}
	
	public void Exit(){
	}
	#endregion
	
	#region properties
	#endregion
}
