using UnityEngine;

public class Crouch : MonoBehaviour {

	private bool crouching;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButton("Crouch")){
			crouch();
		}
	}

	void crouch(){
		// Each frame the button is held, this moves the main camera half a unit below this object.
		Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
		crouching = true;
	}
}
