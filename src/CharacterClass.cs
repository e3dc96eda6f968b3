using UnityEngine;

public class CharacterClass : MonoBehaviour
{

    /// <summary>
    /// Default name, which can be overridden per instance in the Inspector.
    /// </summary>
    public string myName = "Milly";
    
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
