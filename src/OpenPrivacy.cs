/*
 * Opens the app's privacy policy page at its web address.
 */
using UnityEngine;

public class OpenPrivacy : MonoBehaviour {

    public void OnOpenPressed()
    {
        Application.OpenURL("https://samplestudio.example/privacy/com.samplestudio.drinkphone");
    }
}
