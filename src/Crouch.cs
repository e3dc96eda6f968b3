/*
 * Lowers the main camera while the Crouch button is held, and on release puts it back at the
 * offset from this object recorded at start.
 */
using UnityEngine;

public class Crouch : MonoBehaviour {

	private bool crouching;
	private Vector3 standing;
	// Use this for initialization
	void Start () {
		// Because the offset is stored rather than a position, standing height follows the object
		// after it moves.
		standing = Camera.main.transform.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButton("Crouch")){
			crouch();
		} else if(crouching){
			Camera.main.transform.position = transform.position + standing;
			crouching = false;
		}
	}

	void crouch(){
		Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
		crouching = true;
	}
}
