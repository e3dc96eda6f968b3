using UnityEngine;

public class QuitGame : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Holding Escape quits; Application.Quit does nothing inside the editor.
        if (Input.GetKey("escape"))
            Application.Quit();
    }
}
