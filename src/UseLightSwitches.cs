/*
 * Casts a ray forward from this object, up to distanceToInteract. With Fire1, a hit light switch
 * toggles its light. With Fire2, a hit door spawns a STUFF object at a random nearby point and
 * opens or closes.
 */
using UnityEngine;

public class UseLightSwitches : MonoBehaviour
{
    public GameObject STUFF;
    public float distanceToInteract = 2.0f;

    void Update()
    {

        if (Input.GetButtonDown("Fire1"))
        {
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, distanceToInteract))
            {
                // The Fire1 ray uses no layer mask, unlike the Fire2 ray below.
                if (hit.transform.gameObject.tag == "LightSwitchTag")
                {
                    hit.transform.gameObject.GetComponent<IAmALightSwitch>().SwitchMyLight();
                }
            }
        }

        if (Input.GetButtonDown("Fire2"))
        {
            RaycastHit hit;
            // The mask has every bit set except the PlayerLayer bit, so the ray ignores the
            // player's own colliders.
            if (Physics.Raycast(transform.position, transform.forward, out hit, distanceToInteract, ~(1 << LayerMask.NameToLayer("PlayerLayer"))))
            {

                if (hit.transform.gameObject.tag == "DoorTag")
                {
                    Vector3 spawnPosition = transform.position;
                    // The offsets are 2 to 3.5 ahead, -2 to 2 sideways and -1 to 1 vertically, all
                    // along this object's local axes.
                    spawnPosition += transform.forward * Random.RandomRange(2f, 3.5f);
                    spawnPosition += transform.right * Random.RandomRange(-2f, 2f);
                    spawnPosition += transform.up * Random.RandomRange(-1f, 1f);
                    Quaternion spawnRotation = Camera.main.transform.rotation;
                    Instantiate(STUFF, spawnPosition, spawnRotation);
                    // The lookup searches the hit object and its parents, so the collider may sit
                    // on a child of the door.
                    hit.transform.gameObject.GetComponentInParent<OpenDoorScript>().openOrCloseMe();
                }
            }
        }
    }
}
