using UnityEngine;

public class BackChecker : MonoBehaviour {

    public GameObject c;
	
	// Update is called once per frame
	void Update () {
        // Escape is the Android back button; it toggles between the two panels.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            c.GetComponent<PlayButtonScript>().SwitchPanels();
        }
    }
}
