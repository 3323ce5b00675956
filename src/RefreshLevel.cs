/*
 * Restarts the current scene by name, showing an interstitial ad first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RefreshLevel : MonoBehaviour {
	
    public void OnResreshLevel()
    {
        AdvertismentScript.Instance.ShowInterstitial();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
