using UnityEngine;

public class IAmALightSwitch : MonoBehaviour
{

    public Light myLight;
    // Use this for initialization
    void Start()
    {
        // Every light starts off, whatever its state in the scene.
        myLight.gameObject.SetActive(false);
    }

    public void SwitchMyLight()
    {
        // The toggle switches the light's whole GameObject, not just the Light component.
        if (myLight.isActiveAndEnabled)
        {
            myLight.gameObject.SetActive(false);
        }
        else
        {
            myLight.gameObject.SetActive(true);
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
