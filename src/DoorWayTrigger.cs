/*
 * Logs a message whenever an object tagged Player enters this trigger.
 */
using UnityEngine;

public class DoorWayTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("HELLO HELLLO EHLLEO");
        }
    }
}
