/*
 * Registers a click handler on a button that loads the AllTogether scene and then destroys this
 * menu object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {
	public Button yourButton;

	void Start() {
		Button btn = yourButton.GetComponent<Button>();
		btn.onClick.AddListener(TaskOnClick);
	}

	void TaskOnClick() {
		Debug.Log ("You have clicked the button!");
		SceneManager.LoadScene ("AllTogether");
		Destroy (gameObject);
	}
}
