/*
 * Throws an invitation with each Fire1 press. While the button is held, the arm image shows the
 * reaching texture. On release, the prefab spawns half a unit ahead and 0.2 lower, gets a forward
 * push through its Rigidbody, and one random throw clip plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiveInvitation : MonoBehaviour {

    public GameObject myInvitation;
    private RawImage rightHand;
    public Texture rightHandSprite;
    public Texture rightHandReachSprite;
    public AudioClip[] throwSound;
    public AudioSource audio;
    private float inviteThrust = 200f;

    void Start()
    {
        if (audio == null)
        {
            // When no source is assigned, it uses one found on this object or a parent.
            audio = GetComponentInParent<AudioSource>();
        }

        rightHand = GameObject.Find("RightArm").GetComponent<RawImage>();
        rightHand.texture = rightHandSprite;
    }

    void Update() {
        if(Input.GetButtonDown("Fire1")){
            rightHand.texture = rightHandReachSprite;
        }
        if(Input.GetButtonUp("Fire1")){
            rightHand.texture = rightHandSprite;
            Vector3 spawnPosition = this.transform.position;
            spawnPosition += this.transform.forward * 0.5f;
            spawnPosition.y = spawnPosition.y - 0.2f;
            GameObject inv = Instantiate(myInvitation, spawnPosition, transform.rotation);
            Rigidbody myRigid = inv.GetComponent<Rigidbody>();
            myRigid.AddForce(this.transform.forward * inviteThrust);
            Debug.Log(myRigid);
            // The integer Range excludes its upper bound, so every clip index can be picked.
            audio.PlayOneShot(throwSound[Random.Range(0, throwSound.Length)], 0.5f);
        }
    }
}
