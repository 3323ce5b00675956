/*
 * Opens a store search for the publisher's games through a market URL.
 */
using UnityEngine;

public class OpenOtherGames : MonoBehaviour {

    public void OnOpenPressed()
    {
        Application.OpenURL("market://search?q=pub:Sample+Studio");
    }
}
