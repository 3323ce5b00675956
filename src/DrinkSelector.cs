/*
 * Lets the player browse drink sprites with wrap-around next and previous buttons, then loads the
 * scene named after the chosen sprite. currentIndex is the selection that both the displayed image
 * and the scene load read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DrinkSelector : MonoBehaviour {

    public Sprite[] sprites;
    private int currentIndex;
    int maxIndex;

	// Use this for initialization
	void Start () {
        // maxIndex is the last valid index, so three sprites give 2.
        maxIndex = sprites.Length - 1;
    }

    public void OnDrinkPressed()
    {
        SceneManager.LoadScene(sprites[currentIndex].name);
    }

    public void ChangeDrink(int ind)
    {
        currentIndex = ind;
        gameObject.GetComponent<Image>().sprite = sprites[currentIndex];

    }

    public void OnNextPressed()
    {
        // Stepping past the last sprite wraps to 0, so index 2 of 3 goes to 0. OnPrevPressed
        // likewise wraps 0 back to maxIndex.
        if(currentIndex < maxIndex)
        {
            currentIndex++;
        }
        else if(currentIndex == maxIndex)
        {
            currentIndex = 0;
        }

        gameObject.GetComponent<Image>().sprite = sprites[currentIndex];
    }

    public void OnPrevPressed()
    {
        if(currentIndex > 0)
        {
            currentIndex--;
        }
        else if(currentIndex == 0)
        {
            currentIndex = maxIndex;
        }

        gameObject.GetComponent<Image>().sprite = sprites[currentIndex];
    }
}
