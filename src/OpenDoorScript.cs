/*
 * Flips a door's IsOpen animator flag with a knock sound. A countdown limits this to about once
 * per second, and Update lowers the countdown each frame.
 */
using UnityEngine;


public class OpenDoorScript : MonoBehaviour {
	private Animator animator;
	private float tillNextOpen;	
	public AudioClip knockSound;
  	public AudioSource audio;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
        audio = GameObject.Find("FPSController").GetComponent<AudioSource>();
	}
	
	public void openOrCloseMe () {
		// Because the check uses 0.1 instead of 0, a new toggle is accepted about 0.9 seconds
		// after the last one.
		if (tillNextOpen < 0.1) {
			audio.PlayOneShot(knockSound);
			tillNextOpen = 1f;
			if (animator.GetBool("IsOpen")) {
				animator.SetBool("IsOpen",false);
			} else {
				animator.SetBool("IsOpen",true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if ( tillNextOpen > 0){
			tillNextOpen = tillNextOpen - Time.deltaTime;
		}
	}
}
