/*
 * Toggles between two UI panels: if the first is active the second replaces it, otherwise the
 * first is shown and the second hidden.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {

    public GameObject panel1;
    public GameObject panel2;

    public void SwitchPanels()
    {
        if (panel1.activeInHierarchy)
        {
            panel2.SetActive(true);
            panel1.SetActive(false);
        }
        else
        {
            panel1.SetActive(true);
            panel2.SetActive(false);
        }
    }
}
