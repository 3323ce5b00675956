/*
 * Pressing Escape, which is the Android back button, shows an interstitial and then loads the
 * _Main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonChecker : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdvertismentScript.Instance.ShowInterstitial();
            SceneManager.LoadScene("_Main");
        }
    }
}
